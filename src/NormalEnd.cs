/*
 * Plays a two-page ending slideshow. Start fades in, shows the first frame, then reveals the
 * button. Each tap hides the button and the current frame. IFrameChange then either shows the next
 * frame and advances edcnt, or after the second page loads the Title scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class NormalEnd : MonoBehaviour {

    public GameObject btn;
    public TweenAlpha fade;
    public List<TweenAlpha> frames = new List<TweenAlpha>();
    /// <summary>
    /// Index of the page on screen. IFrameChange raises it from 0 to 1 only after its waits, so the
    /// button reappears only once the new page is up.
    /// </summary>
    private int edcnt = 0;

    private void Start()
    {
        fade.PlayForward();
        StartCoroutine(IFadeAfterEvent());
    }

    IEnumerator IFadeAfterEvent()
    {
        yield return new WaitForSeconds(3.2f);
        frames[0].PlayForward();

        yield return new WaitForSeconds(2.0f);
        btn.SetActive(true);
    }

    public void OnTapBtn()
    {
        switch (edcnt)
        {
            case 0:
                btn.SetActive(false);
                frames[0].PlayReverse();
                StartCoroutine(IFrameChange());
                break;

            case 1:
                btn.SetActive(false);
                frames[1].PlayReverse();
                // The background fade also reverses here, so the last page and the background fade
                // out during the 4 seconds before Title loads.
                fade.PlayReverse();
                StartCoroutine(IFrameChange());
                break;

            default:
                break;
        }
    }

    IEnumerator IFrameChange()
    {
        yield return new WaitForSeconds(2.0f);

        switch (edcnt)
        {
            case 0:
                frames[1].PlayForward();
                yield return new WaitForSeconds(2.0f);

                edcnt += 1;
                btn.SetActive(true);
                break;

            case 1:
                yield return new WaitForSeconds(2.0f);
                SceneManager.LoadScene("Title");
                break;
        }
    }
}
