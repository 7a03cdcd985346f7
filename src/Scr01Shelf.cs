/*
 * Toggles a top and a bottom shelf door between a closed object and an open object. It keeps a
 * flag per door and plays the shelf sound on every change; Scr01ShelfInit resets both doors to
 * closed.
 */
using UnityEngine;

public class Scr01Shelf : MonoBehaviour {

    public GameObject topdoor;
    public GameObject topopen;
    public GameObject btmdoor;
    public GameObject btmopen;

    private bool istop;
    private bool isbtm;

    public void Scr01ShelfInit()
    {
        istop = false;
        topdoor.SetActive(true);
        topopen.SetActive(false);

        isbtm = false;
        // The bottom objects are optional here, so a shelf without a lower door can still be
        // initialised.
        if(btmdoor != null) btmdoor.SetActive(true);
        if (btmopen != null) btmopen.SetActive(false);
    }

    public void OnTopShelfDoor()
    {
        // Each tap swaps which of the two objects is active, so after Scr01ShelfInit exactly one
        // of the closed and open views shows at a time.
        if(istop == false)
        {
            AudioController.Play( "shelf" );
            istop = true;
            topdoor.SetActive(false);
            topopen.SetActive(true);
        }else
        {
            AudioController.Play( "shelf" );
            istop = false;
            topdoor.SetActive(true);
            topopen.SetActive(false);
        }
    }

    public void OnBtmShelfDoor()
    {
        if (isbtm == false)
        {
            AudioController.Play( "shelf" );
            isbtm = true;
            btmdoor.SetActive(false);
            btmopen.SetActive(true);
        }
        else
        {
            AudioController.Play( "shelf" );
            isbtm = false;
            btmdoor.SetActive(true);
            btmopen.SetActive(false);
        }
    }
}
