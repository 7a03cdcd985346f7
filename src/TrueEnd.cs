/*
 * Plays a three-page ending slideshow driven by edcnt. Each tap hides the button and fades out the
 * current frame. IFrameChange then shows the next frame and raises edcnt, or after the last page
 * loads the Result scene. The first transition also shows and hides the art image between fading
 * the background out and back in.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class TrueEnd : MonoBehaviour {

    public GameObject btn;
    public TweenAlpha fade;
    public TweenAlpha art;
    public List<TweenAlpha> frames = new List<TweenAlpha>();
    /// <summary>
    /// Page index from 0 to 2. IFrameChange raises it only after its waits, so the button stays
    /// hidden until the new page is up.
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
                // The shared fade gets 1 second here, and IFrameChange plays it forward again at
                // that duration; the final page sets 3 seconds.
                fade.duration = 1.0f;
                fade.PlayReverse();
                StartCoroutine(IFrameChange());
                break;

            case 1:
                btn.SetActive(false);
                frames[1].PlayReverse();
                StartCoroutine(IFrameChange());
                break;

            case 2:
                btn.SetActive(false);
                frames[2].PlayReverse();
                fade.duration = 3.0f;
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
            // Timing after the first tap: art shows at 2 s and hides at 4 s, the fade returns at 6
            // s, frame 1 appears at 7 s and the button at 9 s.
            case 0:
                art.PlayForward();
                yield return new WaitForSeconds(2.0f);
                art.PlayReverse();
                yield return new WaitForSeconds(2.0f);

                fade.PlayForward();
                yield return new WaitForSeconds(1.0f);

                frames[1].PlayForward();
                edcnt += 1;
                yield return new WaitForSeconds(2.0f);
                btn.SetActive(true);
                break;

            case 1:
                frames[2].PlayForward();
                yield return new WaitForSeconds(2.0f);

                edcnt += 1;
                btn.SetActive(true);
                break;

            case 2:
                yield return new WaitForSeconds(2.0f);
                SceneManager.LoadScene("Result");
                break;
        }
    }
}
