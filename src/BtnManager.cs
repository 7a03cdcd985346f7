/*
 * Turns UI button presses into calls on the shared GameManager, usually playing a sound effect and
 * guarding the action with one of four flags so that a repeated press in the same instant is
 * ignored. Buttons share flags by group: view moves, tap, back and close use bottom_limiter; menu,
 * hint menu and item picks use top_limiter; menu closing, scene changes, logs and ads use
 * system_limiter. After an action runs, a short coroutine sets the group's flag, waits, and clears
 * it again.
 */
using UnityEngine;
using System.Collections;

public class BtnManager : MonoBehaviour
{
		public GameManager game;

    //自身の判定系
    public bool top_limiter { get; set; }    //上系ボタンの作動リミッター 
    public bool bottom_limiter { get; set; } //下系ボタンの作動リミッター
    /// <summary>
    /// Guards scene changes, menu and log closing and the ad button; BtnClear sets it without any
    /// timed reset.
    /// </summary>
    public bool system_limiter { get; set; }
    /// <summary>
    /// Read only by BtnItemSelect together with top_limiter; nothing in this class sets it, so it
    /// is controlled from outside.
    /// </summary>
    public bool item_limiter { get; set; }

    //左に視点回転
    public void BtnMoveLeft()
    {
        // Stop then Play restarts the move sound on each press, and it plays even when the limiter
        // blocks the move.
        AudioController.Stop("move02");
        AudioController.Play("move02");
        if (!bottom_limiter)
        {
            game.LocationMove("left");
            StartCoroutine(BottomButtonLimiter());
        }
    }
    
    //右に視点回転
    public void BtnMoveRight()
    {

        AudioController.Stop("move02");
        AudioController.Play("move02");
        if (!bottom_limiter)
        {
            game.LocationMove("right");
            StartCoroutine(BottomButtonLimiter());
        }
    }


    //正面に視点回転
    public void BtnMoveCenter()
    {
        // Unlike left and right, no sound is played for the centre move.
        if (!bottom_limiter)
        {
            game.LocationMove("center");
            StartCoroutine(BottomButtonLimiter());
        }
    }



    /// <summary>
    /// タップ
    /// </summary>
    //タップ
    public void BtnTap()
    {
        // The sound plays before the guard, so a blocked tap still gives audio feedback.
        AudioController.Play("UP");

        if (!bottom_limiter)
        {
            // Text is advanced before the tap action runs, and an empty string is passed as the
            // tap argument.
            game.TextChange();
            game.TapBtnAction(string.Empty);
            StartCoroutine(BottomButtonLimiter());
        }
    }

    /// <summary>
    /// 戻るボタン
    /// </summary>
    //戻る
    public void BtnBack()
    {
        AudioController.Play("Cancel");

        if (!bottom_limiter)
        {
            // Back closes the upper screen and then runs the shared back action; BtnClose runs
            // only the second step.
            game.UpscreenBack();
            game.BackBtnAction();
            StartCoroutine(BottomButtonLimiter());
        }
    }

    public void BtnClose()
    {
        AudioController.Play("Cancel");
        if (!bottom_limiter)
        {
            game.BackBtnAction();
            StartCoroutine(BottomButtonLimiter());
        }
    }

    public void BtnClear()
    {
        AudioController.Play("UP");
        if (!system_limiter)
        {
            // ShowJoint runs as a coroutine on this component, and system_limiter is set with no
            // timed reset, so every system-guarded button stays inert until something sets the
            // property back to false.
            StartCoroutine(game.ShowJoint());
            system_limiter = true;
        }
    }

    /// <summary>
    ///　アイテムセレクト
    /// </summary>
    /// <param name="item_box">アイテム一覧のボックス</param>
    public void BtnItemSelect(GameObject item_box)
    {
        var name = item_box.transform.name;
        // Every non-digit is stripped from the box name, so a box named Item03 gives 03 and index
        // 3. If no digits remain, TryParse fails and sets index to 0, not the -1 it started with.
        var re = new System.Text.RegularExpressions.Regex("[^0-9]");
        var index = -1;

        int.TryParse(re.Replace(name, string.Empty), out index);
        // The index is parsed even when selection is blocked; the item lock is checked only here.
        if (!top_limiter && !item_limiter)
        {
            game.ItemSelect(index);
            //アイテムの時だけ
            StartCoroutine(TopButtonLimiter());
        }
    }

    //メニューを開く
    public void BtnMenuShow()
    {
        // Here the sound plays only when the menu actually opens.
        if (!top_limiter)
        {
            AudioController.Play("UP");
            game.MenuShow();
            StartCoroutine(TopButtonLimiter());
        }
    }

    //メニューを閉じる
    public void BtnMenuClose()
    {
        AudioController.Play("Cancel");

        if (!system_limiter)
        {
            game.MenuClose();
            StartCoroutine(SystemButtonLimiter());
        }
    }

    //タイトルボタンを押す
    public void BtnTitle()
    {
        if (!system_limiter)
        {
            AudioController.Play("bell");
            // SceneMove runs as its own coroutine and the limiter starts beside it, so the flag
            // covers only the short wait, not the whole transition.
            StartCoroutine(game.SceneMove("Title"));
            StartCoroutine(SystemButtonLimiter());
        }

    }
    //セレクトボタンを押す
    public void BtnSelect()
    {
        if (!system_limiter)
        {
            AudioController.Play("bell");
            StartCoroutine(game.SceneMove("Select"));
            StartCoroutine(SystemButtonLimiter());
        }
    }
    //次の問題へ
    public void BtnNext()
    {
        if (!system_limiter)
        {
            AudioController.Play("bell");
            StartCoroutine(game.SceneMove("Next"));
            StartCoroutine(SystemButtonLimiter());
        }
    }

    public void BtnRetry()
    {
        if (!system_limiter)
        {
            AudioController.Play("bell");
            StartCoroutine(game.SceneMove("Retry"));
            StartCoroutine(SystemButtonLimiter());
        }
    }

    public void BtnHintMenuShow()
    {
        if (!top_limiter)
        {
            AudioController.Play("UP");
            game.HintMenuShow();
            StartCoroutine(TopButtonLimiter());
        }

    }
    public void BtnHintMenuClose()
    {
        AudioController.Play("Cancel");
        if (!system_limiter)
        {
            game.HintMenuClose();
            StartCoroutine(SystemButtonLimiter());
        }
    }

    public void BtnBackLogShow()
    {
        if (!system_limiter)
        {
            game.BackLogShow();
            StartCoroutine(SystemButtonLimiter());
        }
    }

    public void BtnBackLogClose()
    {
        if (!system_limiter)
        {
            game.BackLogClose();
            StartCoroutine(SystemButtonLimiter());
        }
    }

    /// <summary>
    /// Runs with no sound and no limiter.
    /// </summary>
    public void StMenuClose()
    {
        game.StartMenuClose();
    }

    public void BtnMoreApp()
    {
        if (!system_limiter)
        {
            // Shows the interstitial through the AdExtension singleton accessor.
            AdExtension.Singleton<AdInterstitial>.Instance.InterstitialShow();
            StartCoroutine(SystemButtonLimiter());
        }
    }

    /// <summary>
    /// Sets the flag, waits wait_time seconds (0.01 by default), then clears it. WaitForSeconds
    /// resumes on a later frame at the earliest, so even a tiny wait blocks presses for at least
    /// one frame.
    /// </summary>
    private IEnumerator TopButtonLimiter(float wait_time = 0.01f)
    {
        top_limiter = true;
        yield return new WaitForSeconds(wait_time);
        top_limiter = false;
    }

    /// <summary>
    /// Same timed pattern as TopButtonLimiter, for the bottom group.
    /// </summary>
    IEnumerator BottomButtonLimiter(float wait_time = 0.01f)
    {
        bottom_limiter = true;
        yield return new WaitForSeconds(wait_time);
        bottom_limiter = false;
    }

    /// <summary>
    /// Same timed pattern, for the system group.
    /// </summary>
    IEnumerator SystemButtonLimiter(float wait_time = 0.01f)
    {
        system_limiter = true;
        yield return new WaitForSeconds(wait_time);
        system_limiter = false;
    }
}
