/*
 * A three-button combination lock. Each press steps one button's counter through 0–6 and slides
 * that button to the right. When the counters equal 6, 2, 1, the lock disables the listed
 * colliders and hands control to Manager02.InputAfter.
 */
using System.Collections.Generic;
using UnityEngine;

public class InputSt02 : MonoBehaviour
{

    public Manager02 mana;
    public List<GameObject> btns;
    public List<Collider> btncols;

    private List<int> pushes;
    private List<int> answers;

    private bool isclear;

    /// <summary>
    /// Fields are set up in the constructor. pushes starts at all zeros, and answers holds the
    /// target count for each of the three buttons by index.
    /// </summary>
    public InputSt02()
    {
        btns = new List<GameObject>();
        btncols = new List<Collider>();

        pushes = new List<int> { 0, 0, 0 };
        answers = new List<int> { 6, 2, 1 };
    }

    /// <summary>
    /// num indexes both pushes and btns, so it must be 0–2, and btns needs that many entries, or
    /// the list indexer throws. Counts 1–6 each move the button 0.58 to the right. The seventh
    /// press wraps the count to 0 and snaps x to -1.72, so after a wrap a count of n sits at x =
    /// -1.72 + 0.58n, for example 1.76 for 6.
    /// </summary>
    public void OnBtn(int num)
    {
        AudioController.Play("Tenkey");

        pushes[num]++;

        if (pushes[num] != 7)
        {
            Vector3 pos = btns[num].transform.localPosition;
            btns[num].transform.localPosition = new Vector3(
                 pos.x + 0.58f,
                 pos.y,
                 pos.z);
        }

        else
        {
            pushes[num] = 0;

            Vector3 pos = btns[num].transform.localPosition;
            btns[num].transform.localPosition = new Vector3(
                -1.72f,
                pos.y,
                pos.z);
        }

        BtnCheck();
    }

    private void BtnCheck()
    {
        if (!isclear && MyExtention.ListEqual(pushes, answers))
        {
            AudioController.Play("Crear");

            for (int i = 0; i < btncols.Count; i++)
            {
                btncols[i].enabled = false;
            }

            mana.InputAfter();
        }
    }
}
