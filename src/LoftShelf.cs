/*
 * Toggles three shelf parts between open and closed. Each tap handler flips its own flag, plays
 * the drawer sound in both directions, and shows or hides the matching open-state object.
 * LoftShelfInit closes all three so that the flags and the visible objects agree.
 */
using UnityEngine;

public class LoftShelf : MonoBehaviour {

    public GameObject shelftopopen;
    public GameObject shelfleftopen;
    public GameObject shelfrightopen;
    private bool istop;
    private bool isleft;
    private bool isright;

    /// <summary>
    /// The flags start false, so if an open object is already active in the scene, its first tap
    /// keeps it shown. Calling this first brings the flags and objects into agreement.
    /// </summary>
    public void LoftShelfInit()
    {
        istop = false;
        shelftopopen.SetActive(false);

        isleft = false;
        shelfleftopen.SetActive(false);

        isright = false;
        shelfrightopen.SetActive(false);
    }

    /// <summary>
    /// Opening and closing play the same sound; only the flag decides whether the object is shown
    /// or hidden.
    /// </summary>
    public void OnTopShelf()
    {
        if(istop == false)
        {
            AudioController.Play( "drawer" );
            istop = true;
            shelftopopen.SetActive(true);
        }else
        {
            AudioController.Play( "drawer" );
            istop = false;
            shelftopopen.SetActive(false);
        }
    }

    public void OnLeftShelf()
        {
        if (isleft == false)
        {
            AudioController.Play( "drawer" );
            isleft = true;
            shelfleftopen.SetActive(true);
        }
        else
        {
            AudioController.Play( "drawer" );
            isleft = false;
            shelfleftopen.SetActive(false);
        }
    }

    public void OnRightShelf()
    {
        if (isright == false)
        {
            AudioController.Play( "drawer" );
            isright = true;
            shelfrightopen.SetActive(true);
        }
        else
        {
            AudioController.Play( "drawer" );
            isright = false;
            shelfrightopen.SetActive(false);
        }
    }
}
