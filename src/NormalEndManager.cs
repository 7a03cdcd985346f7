/*
 * Drives the normal ending scene as a chain of steps. Start shows the first dialogue and music.
 * Each BackBtnAction call advances necnt and plays the next dialogue or tween. The two
 * black-screen steps hand off to IBlackAfter, which re-shows blackbackbtn so that OnBlackBackBtn
 * can step through the caption labels. The fourth black-screen press fades to the result screen
 * through IResult. necnt and blackbackcnt carry the scene's position between these handlers, so
 * the steps must run in this order.
 */
using UnityEngine;
using System.Collections;

public class NormalEndManager : GameManager {

    public GameObject boynObj01;
    public GameObject girlnobj01;
    public GameObject boynobj02;
    public GameObject girlnobj02;
    public GameObject neobj;
    public TweenAlpha black;
    public TweenAlpha moya;
    public TweenAlpha label01;
    public TweenAlpha label02;
    public TweenAlpha label03;
    public TweenAlpha label04;
    public TweenAlpha label05;
    public GameObject blackbackbtn;
    public GameObject result;

    /// <summary>
    /// Start sets this to 1, and each handled back step adds one. Values of 6 and above match no
    /// branch, so further back presses only run the base action.
    /// </summary>
    private int necnt = 0; 
    private int blackbackcnt = 0;
    /// <summary>
    /// Assigned only after base.Start finishes, and read by OnLineFriends.
    /// </summary>
    private string line_url;

    protected override IEnumerator Start()
    {
        yield return StartCoroutine( base.Start() );
        line_url = "http://line-friends.example/add";

        ui.tool.top.obj.SetActive(false);
        ui.tool.action.obj.SetActive(true);
        ui.tool.move.obj.SetActive(false);

        yield return new WaitForSeconds(0.01f);

        necnt += 1;
        UpscreenShow("Up_Text", "upscreen", false);
        TextShow("ノーマルエンドセリフ", 0);

        AudioController.PlayMusic( "end" );
    }

    protected override void StageUpdate () {
    }

    protected override void Gimmic ( Transform obj3d = null, Transform obj2d = null )
    {
        base.Gimmic ( obj3d, obj2d );
        string Item3d = string.Empty;
        string Item2d = string.Empty;

        if ( obj3d != null )
        {
            Item3d = obj3d.name;
        }

        if ( obj2d != null )
        {
            Item2d = obj2d.name;
        }
    }

    public override void LocationEvent( int screen_num )
    {
        base.LocationEvent(screen_num);
    }

    //テキスト窓を表示していない時にタップしたらここが呼ばれる。必要に応じて作る。
    public override void TapBtnAction( string text_gimmic="" )
    {
        base.TapBtnAction (text_gimmic);
    }

    //戻るボタンを押した時に呼ばれる。戻る処理が必要な場合は適宜作る。
    public override void BackBtnAction()
    {
        base.BackBtnAction();

        // Each branch raises necnt before starting its work, so a press made while a coroutine is
        // still running moves on to the next step rather than repeating this one.
        if (necnt == 1)
        {
            necnt += 1;
            ui.tool.move.obj.SetActive(false);
            UpscreenShow("Up_Text", "upscreen", false);
            TextShow("ノーマルエンドセリフ", 8);

            boynObj01.GetComponent<TweenAlpha>().PlayForward();
            girlnobj01.GetComponent<TweenAlpha>().PlayForward();
            boynobj02.SetActive(true);
            girlnobj02.SetActive(true);
        } else if (necnt == 2)
        {
            // The second boy figure fades out, and IGirlTalkEvent shows the next dialogue 1.5
            // seconds later.
            necnt += 1;
            ui.tool.move.obj.SetActive(false);
            boynobj02.GetComponent<TweenAlpha>().PlayReverse();
            StartCoroutine( IGirlTalkEvent() );

        } else if (necnt == 3)
        {
            // The black tween fades in. IBlackAfter(0) then waits 2.2 s, hides the girl and shows
            // label01, and re-shows blackbackbtn 1.2 s after that.
            necnt += 1;
            ui.tool.move.obj.SetActive(false);
            black.PlayForward();
            StartCoroutine( IBlackAfter(0) );
        } else if (necnt == 4)
        {
            necnt += 1;
            ui.tool.move.obj.SetActive(false);
            UpscreenShow("Up_Text", "upscreen", false);
            TextShow("ノーマルエンドセリフ", 23);
            moya.PlayForward();

        } else if (necnt == 5)
        {
            // The second black screen runs IBlackAfter(4). Label04 appears at 3.2 s, label05 at
            // 4.7 s, and the button returns at 5.7 + 1.2 = 6.9 s.
            necnt += 1;
            ui.tool.move.obj.SetActive(false);
            black.PlayForward();
            StartCoroutine( IBlackAfter(4) );
        }
    }

    IEnumerator IGirlTalkEvent()
    {
        yield return new WaitForSeconds(1.5f);
        UpscreenShow("Up_Text", "upscreen", false);
        TextShow("ノーマルエンドセリフ", 13);
    }

    /// <summary>
    /// num picks the step; 0 and 4 come from BackBtnAction, 1 to 3 from OnBlackBackBtn through
    /// blackbackcnt.
    /// </summary>
    IEnumerator IBlackAfter(int num)
    {
        if (num == 0) {
            yield return new WaitForSeconds(2.2f);
            girlnobj02.SetActive(false);
            label01.PlayForward();
        } else if (num == 1) {
            label01.PlayReverse();
            yield return new WaitForSeconds(1.0f);
            label02.PlayForward();
        } else if (num == 2) {
            label02.PlayReverse();
            yield return new WaitForSeconds(1.0f);
            label03.PlayForward();
        } else if (num == 3) {
            label03.PlayReverse();
            yield return new WaitForSeconds(1.5f);
            black.PlayReverse();
            AudioController.StopMusic( 1.5f );
        } else if (num == 4) {
            yield return new WaitForSeconds(3.2f);
            label04.PlayForward();
            yield return new WaitForSeconds(1.5f);
            label05.PlayForward();
            yield return new WaitForSeconds(1.0f);
        }

        // Every step except 3 ends by showing blackbackbtn again. Step 3 instead lifts the black
        // screen, restarts the stage music plus a second sound, and shows dialogue, so the player
        // continues through BackBtnAction.
        if (num != 3)
        {
            yield return new WaitForSeconds(1.2f);
            blackbackbtn.SetActive(true);
        } else {
            yield return new WaitForSeconds(2.0f);
            AudioController.PlayMusic( "bgm" );
            AudioController.Play( "bgm_insects" );
            UpscreenShow("Up_Text", "upscreen", false);
            TextShow("ノーマルエンドセリフ", 16);
        }
    }

    public void OnBlackBackBtn()
    {
        AudioController.Play( "up" );
        // blackbackcnt runs 1, 2, 3 after the first black screen, then jumps the steps to 4, so
        // the fourth press after the second black screen opens the result screen.
        blackbackcnt += 1;
        blackbackbtn.SetActive(false);

        if (blackbackcnt != 4)
        {
            StartCoroutine( IBlackAfter(blackbackcnt) );
        }else {
            label04.PlayReverse();
            // Setting duration before PlayReverse makes this fade-out take one second.
            label05.duration = 1.0f;
            label05.PlayReverse();
            StartCoroutine(IResult());
        }
    }

    IEnumerator IResult()
    {
        // The result objects are switched on only after the 2-second fade-out completes; the
        // fade-in then takes 3 seconds.
        yield return StartCoroutine( ui.fade.FadeOut ( duration: 2.0f ) );
        black.gameObject.SetActive(false);
        result.SetActive(true);
        neobj.SetActive(true);
        yield return StartCoroutine( ui.fade.FadeIn ( duration: 3.0f ) );
    }

    public void OnLineFriends()
    {
        // The link comes from the value assigned in Start.
        Application.OpenURL(line_url);
    }
}
