/*
 * Runs the result screen. Start fades in and times a sequence: the first content is shown and
 * hidden, then the second content appears with the buttons, and finally the input blocker is
 * removed. The buttons pass review and report requests to a Review component on the same object.
 * The title and select buttons instead block input, fade out and load their scene after 3 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Result : MonoBehaviour {

    [SerializeField] private GameObject fade;
    [SerializeField] private GameObject btns;
    [SerializeField] private GameObject block;
    [SerializeField] private List<TweenAlpha> contents;
    [SerializeField] private UI2DSprite cloud;
    [SerializeField] private TweenPosition cessna;
    private Review review;
    private string line_url;

    void Start () {
        line_url = "http://line-friends.example/result";

        review = gameObject.GetComponent<Review>();

        fade.GetComponent<TweenAlpha>().PlayForward();
        StartCoroutine(IStartAfter());
    }

    IEnumerator IStartAfter()
    {
        // Timeline from Start: content 0 shows at 3.2 s and hides at 6.2 s. Content 1 and the
        // buttons appear at 7.7 s, and the blocker lifts at 9.2 s.
        yield return new WaitForSeconds(3.2f);
        contents[0].PlayForward();

        yield return new WaitForSeconds(3.0f);
        contents[0].PlayReverse();

        yield return new WaitForSeconds(1.5f);
        contents[1].PlayForward();
        btns.SetActive(true);

        yield return new WaitForSeconds(1.5f);
        block.SetActive(false);
    }
	
	private void Update () {
        // Each frame, the cloud's fill follows cessna's tween progress, so the fill tracks that
        // tween from 0 to 1.
        cloud.fillAmount = cessna.tweenFactor;
	}

    public void OnReview()
    {
        review.PreReview();
    }

    public void OnReviewNo()
    {
        AudioController.Play( "System" );
        block.SetActive(true);
        fade.GetComponent<TweenAlpha>().PlayReverse();
        StartCoroutine(IGoTitle());
    }

    public void OnSelect()
    {
        AudioController.Play( "System" );
        block.SetActive(true);
        fade.GetComponent<TweenAlpha>().PlayReverse();
        StartCoroutine(IGoSelect());
    }

    public void OnLineFriends()
    {
        Application.OpenURL(line_url);
    }

    public void OnMail()
    {
        review.PreReport();
    }

    IEnumerator IGoTitle(){
        yield return new WaitForSeconds(3.0f);
        SceneManager.LoadScene("Title");
    }

    IEnumerator IGoSelect(){
        yield return new WaitForSeconds(3.0f);
        SceneManager.LoadScene("Select");
    }
}
