/*
 * Works the same way as the three-dial entry for the other stage, with two differences. Each dial
 * wraps at the number of sprites its SpriteController holds, and the press and release scales come
 * from fields. A press locks every button collider for 0.1 seconds, then the counters are compared
 * with answers and either Manager04.InputAfter runs or the colliders come back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InputSt04 : MonoBehaviour
{
    public Manager04 mana;
    public List<SpriteRenderer> btns;
    public List<Collider> btncols;
    public List<SpriteController> btnnums = new List<SpriteController>();

    List<int> pushes = new List<int>() { 0, 0, 0 };
    List<int> answers = new List<int>() { 3, 5,4 };

    /// <summary>
    /// The number sprite shrinks to pushscale while pressed and returns to releasescale after the
    /// delay.
    /// </summary>
    Vector3 pushscale = new Vector3(0.4f, 0.4f, 1);
    Vector3 releasescale = new Vector3(0.5f, 0.5f, 1);

    public void OnBtn(int num)
    {
        AudioController.Play("Tenkey");
        btns[num].enabled = true;
        pushes[num]++;
        // The wrap point is that dial's sprite count, which keeps the value a valid sprite index.
        // With 6 sprites, the sixth press returns the counter to 0.
        if (pushes[num] == btnnums[num].sprite.Count)
        {
            pushes[num] = 0;
        }
        //テンキー表示変化
        btnnums[num].transform.localScale = pushscale;
        btnnums[num].ChangeNum(pushes[num]);
        //コライダーオフ
        for (int i = 0; i < btncols.Count; i++)
        {
            btncols[i].enabled = false;
        }
        StartCoroutine(IBtnAfter(num));
    }

    IEnumerator IBtnAfter(int num)
    {
        yield return new WaitForSeconds(0.1f);
        btns[num].enabled = false;
        btnnums[num].transform.localScale = releasescale;
        BtnCheck();
    }

    void BtnCheck()
    {
        //正しいか
        if (MyExtention.ListEqual(pushes, answers))
        {
            //正解時
            AudioController.Play("Crear");
            mana.InputAfter();
        }
        else
        {
            // Colliders are re-enabled only on a mismatch. After a correct code they stay off, so
            // the dials cannot be changed again.
            for (int i = 0; i < btncols.Count; i++)
            {
                btncols[i].enabled = true;
            }
        }
    }
}
