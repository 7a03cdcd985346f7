/*
 * Runs a sauce-order puzzle. Each tap records a sauce index, fades that sauce in and out over two
 * seconds and blocks input meanwhile. On the sixth tap, the recorded order is checked against
 * 0,1,2,1,0,2; the taste button can check sooner. Success is reported to the manager only once.
 * Failure clears the taps and reports a miss code, and MissAfter later restores input.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SauceSt05 : MonoBehaviour {
    public Manager05 mana;
    public List<GameObject> sauces;
    public List<TweenAlpha> sauceouts;
    public List<Collider> saucecols;
    public GameObject errorsauce;
    List<int> pushes = new List<int>();
    List<int> answers = new List<int> { 0, 1, 2, 1, 0, 2 };

    int saucecnt;

    bool isclear;

    /// <summary>
    /// Clears the count and taps but leaves isclear as it is.
    /// </summary>
    public void Init(){
        saucecnt = 0;
        pushes.Clear();
    }

    public void OnSauceNum(int num){
        saucecnt++;
        sauces[num].SetActive(true);
        sauceouts[num].PlayForward();
        // The colliders, the action tool and the blocker are all locked here and restored after
        // the fade in ISauceNum.
        for (int i = 0; i < saucecols.Count; i++) { saucecols[i].enabled = false; }
        pushes.Add(num);
        mana.ui.tool.action.obj.SetActive(false);
        mana.up_screen.allblocker.SetActive(true);
        StartCoroutine(ISauceNum(num));
    }
    IEnumerator ISauceNum(int num) {
        yield return new WaitForSeconds(1f);
        sauceouts[num].PlayReverse();
        yield return new WaitForSeconds(1f);
        sauces[num].SetActive(false);
        mana.ui.tool.action.obj.SetActive(true);
        mana.up_screen.allblocker.SetActive(false);
        for (int i = 0; i < saucecols.Count; i++) { saucecols[i].enabled = true; }
        // Failures reset the count to 0, so this check fires on every sixth tap of a fresh
        // attempt. It locks the colliders again right after they were unlocked.
        if (saucecnt == 6) { TasteCheck(); }
    }

    /// <summary>
    /// This early check reports miss code 1 and shows no error sauce, unlike TasteCheck, which
    /// reports code 2.
    /// </summary>
    public void OnTasteBtn(){
        if (!isclear){
            for (int i = 0; i < saucecols.Count; i++) { saucecols[i].enabled = false; }
            if (MyExtention.ListEqual(pushes, answers)){
                isclear = true;
                mana.SauceMakeOk();
            }else{
                saucecnt = 0;
                pushes.Clear();
                mana.SauceMakeNg(1);
            }
        }
    }
    public void TasteCheck()
    {
        if (!isclear) {
            for (int i = 0; i < saucecols.Count; i++) { saucecols[i].enabled = false; }
            if (MyExtention.ListEqual(pushes, answers)) {
                isclear = true;
                mana.SauceMakeOk();
            } else {
                saucecnt = 0;
                errorsauce.SetActive(true);
                pushes.Clear();
                mana.SauceMakeNg(2);
            }
        }
    }

    /// <summary>
    /// Pass true to hide the error sauce that TasteCheck shows; either way the blocker lifts and
    /// the colliders unlock.
    /// </summary>
    public void MissAfter(bool miss){
        if(miss){ errorsauce.SetActive(false);}
        mana.up_screen.allblocker.SetActive(false);
        for (int i = 0; i < saucecols.Count; i++) { saucecols[i].enabled = true; }
    }

}
