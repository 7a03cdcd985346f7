/*
 * Drives the true ending scene. Start shows the first dialogue and music. Each BackBtnAction call
 * then moves tecnt through steps 1 to 6, each hiding the move tool and starting dialogue, a tween
 * or a coroutine. Later steps wrap figure changes between fade-out and fade-in coroutines on the
 * shared ui, and the last step ends by showing the result object. tecnt carries the scene's
 * position between calls.
 */
using UnityEngine;
using System.Collections;

public class TrueEndManager : GameManager {

    public GameObject boytObj01;
    public GameObject girltobj01;
    public GameObject boytobj02;
    public GameObject girltobj02;
    public GameObject boytobj03;
    public GameObject boytobj04;
    public GameObject truemask;
    public TweenAlpha black;
    public TweenAlpha moya;
    public GameObject result;
    public GameObject uiblocker;

    /// <summary>
    /// Start sets this to 1, and steps 1 to 6 each add one. From 7 on, the back action runs only
    /// the base handler.
    /// </summary>
    private int tecnt = 0;
    private string line_url;

    protected override IEnumerator Start()
    {
        yield return StartCoroutine( base.Start() );
        // Read later by OnLineFriends.
        line_url = "http://line-friends.example/add";

        ui.tool.top.obj.SetActive(false);
        ui.tool.action.obj.SetActive(true);
        ui.tool.move.obj.SetActive(false);

        yield return new WaitForSeconds(0.01f);

        tecnt += 1;
        UpscreenShow("Up_Text", "upscreen", false);
        TextShow("トゥルーエンドセリフ", 0);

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
    public override void TapBtnAction( string text_gimmic="")
    {
        base.TapBtnAction ( text_gimmic );
    }

    //戻るボタンを押した時に呼ばれる。戻る処理が必要な場合は適宜作る。
    public override void BackBtnAction()
    {
        base.BackBtnAction();

        // Each branch raises tecnt before starting its work, so a press made while a coroutine is
        // still running moves on to the next step rather than repeating this one.
        if (tecnt == 1)
        {
            tecnt += 1;
            ui.tool.move.obj.SetActive(false);
            UpscreenShow("Up_Text", "upscreen", false);
            TextShow("トゥルーエンドセリフ", 14);

            boytObj01.GetComponent<TweenAlpha>().PlayForward();
            girltobj01.GetComponent<TweenAlpha>().PlayForward();
            boytobj02.SetActive(true);
            girltobj02.SetActive(true);
        } else if (tecnt == 2)
        {
            // Steps 2, 3 and 5 differ only in which dialogue their coroutine shows after a
            // 1-second wait.
            tecnt += 1;
            ui.tool.move.obj.SetActive(false);
            StartCoroutine(IGirlTalk());
        } else if (tecnt == 3)
        {
            tecnt += 1;
            ui.tool.move.obj.SetActive(false);
            StartCoroutine(IGirlTalk2());
        }else if(tecnt == 4)
        {
            tecnt += 1;
            ui.tool.move.obj.SetActive(false);
            StartCoroutine(ITrueBackMove());
        } else if (tecnt == 5)
        {
            tecnt += 1;
            ui.tool.move.obj.SetActive(false);
            StartCoroutine(IGirlNoneTime());
        } else if (tecnt == 6)
        {
            tecnt += 1;
            ui.tool.move.obj.SetActive(false);
            StartCoroutine(ILastBack());
        }
    }

    IEnumerator IGirlTalk()
    {
        yield return new WaitForSeconds(1.0f);
        UpscreenShow("Up_Text", "upscreen", false);
        TextShow("トゥルーエンドセリフ", 18);
    }

    IEnumerator IGirlTalk2()
    {
        yield return new WaitForSeconds(1.0f);
        UpscreenShow("Up_Text", "upscreen", false);
        TextShow("トゥルーエンドセリフ", 25);
    }

    IEnumerator IGirlNoneTime()
    {
        yield return new WaitForSeconds(1.0f);
        UpscreenShow("Up_Text", "upscreen", false);
        TextShow("トゥルーエンドセリフ", 36);
    }

    IEnumerator ITrueBackMove()
    {
        // The figure and moya tweens start only once the 2-second fade-out is done. The dialogue
        // appears 1 second after the 2-second fade-in ends.
        yield return StartCoroutine( ui.fade.FadeOut ( duration: 2.0f ) );
        boytobj02.GetComponent<TweenAlpha>().PlayReverse();
        moya.PlayForward();
        yield return new WaitForSeconds(1.0f);
        yield return StartCoroutine( ui.fade.FadeIn ( duration: 2.0f ) );
        yield return new WaitForSeconds(1.0f);
        UpscreenShow("Up_Text", "upscreen", false);
        TextShow("トゥルーエンドセリフ", 31);
    }

    IEnumerator ILastBack()
    {
        // Timeline after the 2-second fade-out: the fade-in starts 1.5 s later. boytObj01 returns
        // with boytobj03 2 s after the fade-in ends, boytobj03 fades out as boytobj04 appears 2.5
        // s later, and the result shows 3 s after that.
        yield return StartCoroutine( ui.fade.FadeOut ( duration: 2.0f ) );
        girltobj02.SetActive(false);
        boytobj02.SetActive(false);
        boytObj01.GetComponent<TweenAlpha>().PlayReverse();
        truemask.SetActive(true);
        moya.PlayReverse();
        yield return new WaitForSeconds(1.5f);
        yield return StartCoroutine( ui.fade.FadeIn ( duration: 2.0f ) );
        yield return new WaitForSeconds(2.0f);
        boytObj01.GetComponent<TweenAlpha>().PlayForward();
        boytobj03.SetActive(true);
        yield return new WaitForSeconds(2.5f);
        boytobj03.GetComponent<TweenAlpha>().PlayReverse();
        boytobj04.SetActive(true);
        yield return new WaitForSeconds(3.0f);
        result.SetActive(true);
        // uiblocker stays active for 1.5 seconds after the result appears, then is switched off.
        uiblocker.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        uiblocker.SetActive(false);
    }
        
    public void OnLineFriends()
    {
        Application.OpenURL(line_url);
    }
}
