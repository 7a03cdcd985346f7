/*
 * Runs the result scene on top of GameManager. After the base setup, Start shows the saved
 * character name, sets which tool panels are visible and plays music. The first back press
 * afterwards starts a coroutine that fades to the result object and plays its tweens in turn.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GoogleMobileAds.Api;

public class ResultManager : GameManager
{
    public GameObject resultobj;
    public GameObject reblock;

    public UILabel name;

    public TweenAlpha retext;
    public TweenAlpha rebtns;

    private string line_url;

    /// <summary>
    /// Set to 1 at the end of Start. BackBtnAction acts only at 1 and moves it to 2, so the result
    /// sequence runs once; presses before Start finishes do nothing.
    /// </summary>
    private int resultcnt = 0;

    protected override IEnumerator Start()
    {
        yield return StartCoroutine(base.Start());

        line_url = "https://friends.example/line";

        name.text = PlayerPrefs.GetString("キャラ名");

        ui.tool.top.obj.SetActive(false);
        ui.tool.action.obj.SetActive(true);
        ui.tool.move.obj.SetActive(false);

        yield return new WaitForSeconds(0.01f);

        resultcnt++;

        UpscreenShow("Up_Text","upscreen");
        TextShow("リザルトセリフ");

        AudioController.PlayMusic("tittle_select");
    }

    protected override void StageUpdate() { }

    protected override void Gimmic(Transform obj3d=null, Transform obj2d=null)
    {
        base.Gimmic(obj3d, obj2d);

        string gimmic_3dname = string.Empty;
        string gimmic_2dname = string.Empty;
        if (obj3d != null) { gimmic_3dname = obj3d.name; }
        if (obj2d != null) { gimmic_2dname = obj2d.name; }
    }

    public override void LocationEvent(int screen_num)
    {
        base.LocationEvent(screen_num);
    }

    public override void TapBtnAction(string text_gimmic = "")
    {
        base.TapBtnAction(text_gimmic);
    }

    public override void BackBtnAction()
    {
        base.BackBtnAction();

        // Checked after the base handler has run, so base back behaviour happens on every press.
        if (resultcnt == 1)
        {
            resultcnt++;

            ui.tool.move.obj.SetActive(false);

            // Started as a coroutine so the fades and waits don't block this handler.
            StartCoroutine(IResult());
        }
    }

    IEnumerator IResult()
    {
        // Each fade is awaited, so resultobj turns on only while the screen is faded out.
        yield return StartCoroutine(ui.fade.FadeOut());

        resultobj.SetActive(true);

        yield return StartCoroutine(ui.fade.FadeIn());

        retext.PlayForward();

        yield return new WaitForSeconds(1.3f);

        rebtns.PlayForward();

        yield return new WaitForSeconds(1.3f);

        // Hidden only after both 1.3 s waits, which is 2.6 s after the fade-in ends.
        reblock.SetActive(false);
    }

    public void OnLineFriends()
    {
        Application.OpenURL(line_url);
    }
}
