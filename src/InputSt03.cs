/*
 * Runs a three-dial code entry. Each press advances that dial's counter, shows the new value and
 * disables every button collider. After 0.1 seconds the press visuals are reset and the counters
 * are compared with the stored answer: a match reports to the Manager03, a mismatch turns the
 * colliders back on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InputSt03 : MonoBehaviour
{
    public Manager03 mana;
    public List<SpriteRenderer> btns;
    public List<Collider> btncols;
    public List<SpriteController> btnnums = new List<SpriteController>();

    /// <summary>
    /// One counter per dial, indexed the same way as btns, btncols and btnnums. All three start at
    /// 0.
    /// </summary>
    List<int> pushes = new List<int>(){0,0,0 };
    List<int> answers = new List<int>() {8,0,9 };

    public void OnBtn(int num)
    {
        AudioController.Play("Tenkey");
        btns[num].enabled = true;
        // Counters wrap at 10, so presses give 1 to 9 and then 0 again. Eight presses on dial 0
        // leave pushes[0] at 8.
        pushes[num]++;
        if (pushes[num] == 10)
        {
            pushes[num] = 0;
        }
        //テンキー表示変化
        btnnums[num].transform.localScale = new Vector3(0.8f,0.8f,1);
        btnnums[num].ChangeNum(pushes[num]);
        //コライダーオフ
        for (int i= 0; i < btncols.Count;i++)
        {
            btncols[i].enabled = false;
        }
        StartCoroutine(IBtnAfter(num));
    }

    IEnumerator IBtnAfter(int num)
    {
        yield return new WaitForSeconds(0.1f);
        btns[num].enabled = false;
        btnnums[num].transform.localScale = new Vector3(0.94f, 0.94f, 1);
        BtnCheck();
    }

    void BtnCheck()
    {
        //正しいか
        if(MyExtention.ListEqual(pushes,answers))
        {
            //正解時
            AudioController.Play("Crear");
            // On a match the colliders stay disabled, so later presses never reach OnBtn.
            mana.InputAfter();
        }
        else
        {
            for (int i = 0; i < btncols.Count; i++)
            {
                btncols[i].enabled = true;
            }
        }
    }
}
