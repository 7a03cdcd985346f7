/*
 * Records the order in which keypad buttons are pressed and, when the OK button is pressed, checks
 * that order against a fixed answer list. Each press plays a sound, briefly shows the button's
 * pressed object and disables every collider in cols until a coroutine restores them, so
 * overlapping taps are ignored. A match disables input for good and calls the manager's LockAfter.
 * A mismatch clears the recorded presses, shows an error object and hides or blocks the UI for 0.8
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class InputSt01 : MonoBehaviour
{
    public Manager01 mana;
    public List<GameObject> btns = new List<GameObject>();
    public List<Collider> cols = new List<Collider>();
    public GameObject okbtn;
    public GameObject errorobj;

    private List<int> pushes = new List<int>();
    /// <summary>
    /// The intended input is button 1, then 0, 1, 1, 0, 1, then OK.
    /// </summary>
    private List<int> answers = new List<int> { 1, 0, 1, 1, 0, 1 };

    /// <summary>
    /// Once set, BtnCheck ignores any further OK presses.
    /// </summary>
    private bool isclear;

    public void Init()
    {
        pushes.Clear();
    }

    public void OnBtn(int num)
    {
        AudioController.Play("Tenkey");
        btns[num].SetActive(true);
        // The colliders come back on 0.1 seconds later in IOnBtn, which blocks double taps during
        // the press animation.
        CollDisActive();
        pushes.Add(num);
        StartCoroutine(IOnBtn(num));
    }

    private IEnumerator IOnBtn(int num)
    {
        yield return new WaitForSeconds(0.1f);
        btns[num].SetActive(false);
        for (int a = 0; a < cols.Count; a++)
        {
            cols[a].enabled = true;
        }
    }

    public void OnOkBtn()
    {
        AudioController.Play("Tenkey");
        okbtn.SetActive(true);
        // On this path only IInputError turns the colliders back on, so they stay off after a
        // correct answer or once isclear is already true.
        CollDisActive();
        StartCoroutine(IOnOkBtn());
    }

    private IEnumerator IOnOkBtn()
    {
        yield return new WaitForSeconds(0.05f);
        okbtn.SetActive(false);
        BtnCheck();
    }

    public void CollDisActive()
    {
        for (int a = 0; a < cols.Count; a++)
        {
            cols[a].enabled = false;
        }
    }

    private void BtnCheck()
    {
        if (!isclear)
        {
            if (MyExtention.ListEqual(pushes, answers))
            {
                AudioController.Play("Crear");
                for (int a = 0; a < cols.Count; a++)
                {
                    cols[a].enabled = false;
                }
                isclear = true;
                mana.LockAfter();

            }
            else
            {
                AudioController.Play("Error");
                // The next attempt starts from an empty sequence, so no presses carry over from
                // the failed one.
                pushes.Clear();
                errorobj.SetActive(true);
                mana.TextShow("共通セリフ", 6);
                mana.ui.tool.top.obj.SetActive(false);
                mana.ui.tool.action.obj.SetActive(false);
                // Together with the hidden toolbars, this keeps the player from acting until
                // IInputError undoes it.
                mana.up_screen.allblocker.SetActive(true);
                StartCoroutine(IInputError());
            }
        }
    }

    private IEnumerator IInputError()
    {
        yield return new WaitForSeconds(0.8f);
        for (int a = 0; a < cols.Count; a++)
        {
            cols[a].enabled = true;
        }
        errorobj.SetActive(false);
        mana.ui.tool.top.obj.SetActive(true);
        mana.ui.tool.action.obj.SetActive(true);
        mana.up_screen.allblocker.SetActive(false);
    }
}
