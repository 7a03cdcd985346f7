/*
 * Runs a four-button counter puzzle. Each press bumps that button's counter, wraps it to zero at
 * the button's sprite count, shows a short pressed look and locks every button. After 0.1 s,
 * BtnCheck compares all counters with the target 3,2,1,5. A match clears once and tells the
 * manager; otherwise the buttons unlock.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RefInputSt06 : MonoBehaviour {
    public Manager06 mana;

    public List<SpriteRenderer> btns;
    public List<Collider> btncols;
    public List<SpriteController> btnnums;
    
    // 変数定義
    List<int> pushes = new List<int> { 0, 0, 0, 0 };
    List<int> answers = new List<int> { 3,2,1,5 };

    // 座標調整変数
    Vector3 pushscale = new Vector3(0.9f, 0.9f, 1f);
    Vector3 releasescale = new Vector3(1f, 1f, 1f);

    bool isclear;

    /////////////////
    // ボタン処理
    public void OnBtn(int num) {
        AudioController.Play("Tenkey");
        btns[num].enabled = true;
        pushes[num]++;
        // The counter stays in 0..Count-1; with 4 sprites, 3 goes to 4 and is reset to 0.
        if(pushes[num] == btnnums[num].sprite.Count){ pushes[num] = 0; }
        btnnums[num].transform.localScale = pushscale;
        btnnums[num].ChangeNum(pushes[num]);
        // The buttons stay locked until BtnCheck runs. After a clear they stay locked for good.
        for (int i = 0; i < btncols.Count; i++) { btncols[i].enabled = false; }
        StartCoroutine(IBtnAfter(num));
    }
    IEnumerator IBtnAfter(int num) {
        yield return new WaitForSeconds(0.1f);
        btns[num].enabled = false;
        btnnums[num].transform.localScale = releasescale;
        BtnCheck();
    }
    void BtnCheck() {
        if (!isclear) {
            if (MyExtention.ListEqual(pushes, answers)) {
                AudioController.Play("Crear");
                isclear = true;
                mana.RefInputAfter();
            }else {
                for (int i = 0; i < btncols.Count; i++) { btncols[i].enabled = true; }
            }
        }
    }

}
