/*
 * Runs a keypad puzzle. Each button press flashes its sprite for 0.1 s and records its index, and
 * the OK button compares the recorded sequence with the stored answer. The colliders in btncols
 * are switched off during each flash and switched back on afterwards. A match marks the puzzle
 * cleared and calls Manager06.KitInputAfter. A mismatch clears the record, shows errorobj and
 * blocks the shared UI for one second before input returns.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KitShelfInputSt06 : MonoBehaviour
{
    public Manager06 mana;
    public List<SpriteRenderer> btns;
    public List<Collider> btncols;
    public GameObject errorobj;
    public SpriteRenderer okbtn;
    List<int> pushes;
    List<int> answers;

    bool isclear;

    public KitShelfInputSt06()
    {
        pushes = new List<int>();
        // The expected press order. BtnCheck compares pushes with it through ListEqual.
        answers = new List<int> { 0, 1, 3, 2 };
    }

    public void Init()
    {
        // Only the recorded presses are reset. isclear stays set, so once the puzzle is solved the
        // OK check does nothing.
        pushes.Clear();
    }

    public void OnBtn(int num)
    {
        AudioController.Play("Tenkey");
        btns[num].enabled = true;
        pushes.Add(num);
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

        for (int i = 0; i < btncols.Count; i++)
        {
            btncols[i].enabled = true;
        }
    }

    public void OnOkBtn()
    {
        AudioController.Play("Tenkey");
        okbtn.enabled = true;
        for (int i = 0; i < btncols.Count; i++)
        {
            btncols[i].enabled = false;
        }
        StartCoroutine(IOkAfter());
    }

    IEnumerator IOkAfter()
    {
        yield return new WaitForSeconds(0.1f);
        okbtn.enabled = false;

        // Colliders are not re-enabled here. After a match they stay off, and after a mismatch
        // INgAfter restores them once its delay ends.
        BtnCheck();
    }

    void BtnCheck()
    {
        if (!isclear)
        {
            if (pushes.ListEqual(answers))
            {
                AudioController.Play("Crear");
                isclear = true;
                mana.KitInputAfter();
            }
            else
            {
                AudioController.Play("Error");
                mana.TextShow("共通セリフ", 6);
                errorobj.SetActive(true);
                pushes.Clear();
                mana.ui.tool.top.obj.SetActive(false);
                mana.ui.tool.action.obj.SetActive(false);
                mana.up_screen.allblocker.SetActive(true);
                StartCoroutine(INgAfter());
            }
        }
    }

    IEnumerator INgAfter()
    {
        yield return new WaitForSeconds(1f);
        errorobj.SetActive(false);

        for (int i = 0; i < btncols.Count; i++)
        {
            btncols[i].enabled = true;
        }
        mana.ui.tool.top.obj.SetActive(true);
        mana.ui.tool.action.obj.SetActive(true);
        mana.up_screen.allblocker.SetActive(false);
    }
}
