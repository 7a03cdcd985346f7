/*
 * Runs stage 1 on top of GameManager: an opening sequence, then an item chain that ends by
 * granting Item_Exit_Key. The opening is a step counter in opcnt01. BackBtnAction advances it at
 * some steps, and NameAfter, OnOpText and the IOpLetterEnd coroutine advance it at others, so each
 * back press does the work for the current step. Item handlers check item.item_state for entries
 * ending in _u before consuming items with ItemUse and granting new ones with ItemGet. Timed
 * reveals run as coroutines that hide the top and action tools and raise up_screen.allblocker,
 * then restore them at the end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Manager01 : GameManager
{

    [Header("St01変数")]
    [SerializeField] St01Obj st01;
    [SerializeField] St01UpObj st01up;
    [SerializeField] St01ColObj st01col;
    [SerializeField] St01TweenObj st01tween;

    public InputSt01 lockst01;
    public TweenAlpha opback;
    public List<UILabel> optexts;
    public GameObject nameinput;
    public GameObject opbackbtn;

    /// <summary>
    /// Is 0 until LockAfter raises it to 1. The next back press performs the unlock swap and moves
    /// it to 2, so that swap happens only once.
    /// </summary>
    private int inputcnt;   //点滅可能回数検知用
    /// <summary>
    /// Opening step: 1 after Start, 2 after NameAfter, 3 after IOpLetterEnd, and 4 once
    /// BackBtnAction queues the stage menu.
    /// </summary>
    private int opcnt01;
    /// <summary>
    /// Is 0 until StartMenuClose sets it to 1. The next back press sets it to 2 and lifts
    /// btn.top_limiter.
    /// </summary>
    private int stserif;
    /// <summary>
    /// Index of the letter page currently shown, stepped from 0 to 6 by OnOpText.
    /// </summary>
    private int opbackcnt;

    #region   検知用bool
    private bool isunlock;
    private bool isdishon;
    private bool isdishok;
    #endregion

    /// <summary>
    /// Lets the base Start finish before any stage setup. It then starts the opening at step 1 with
    /// the first opening line and turns btn.top_limiter on, which stays on until the back press
    /// after StartMenuClose.
    /// </summary>
    protected override IEnumerator Start()
    {
        yield return StartCoroutine(base.Start());

        ui.tool.action.obj.SetActive(true);
        //黒幕をスクリーンより前に配置
        yield return new WaitForSeconds(0.01f);
        screen.blocker.SetActive(true);

        opcnt01++;
        UpscreenShow("Up_Text", "upscreen", false);
        TextShow("オープニングセリフ", 0);
        btn.top_limiter = true;
        //ステージにあったBGMを再生
        AudioController.PlayMusic("BGM");
    }

    public override void StartMenuClose()
    {
        base.StartMenuClose();
        stserif++;

        up_screen.allblocker.SetActive(false);
        UpscreenShow("Up_Text", "upscreen", false);
        TextShow("ステージ01セリフ", 8);
    }

    //中身あり時の実行まとめ
    protected override void StageUpdate()
    {
    }

    //ギミック反応処理まとめ
    protected override void Gimmic(Transform obj3d = null, Transform obj2d = null)
    {
        base.Gimmic(obj3d, obj2d);

        string name3d = string.Empty;
        string name2d = string.Empty;
        if (obj3d != null)
        {
            name3d = obj3d.name;
        }
        if (obj2d != null)
        {
            name2d = obj2d.name;
        }
    }

    public override void LocationEvent(int screen_num)
    {
        base.LocationEvent(screen_num);
    }

    public override void TapBtnAction(string text_gimmic = "")
    {
        base.TapBtnAction(text_gimmic);
    }

    //スクリーン戻るボタンの実行内容
    public override void BackBtnAction()
    {
        // The checks below are separate ifs rather than a chain, so one press can run several
        // blocks if their counters match at the same time.
        base.BackBtnAction();

        if (inputcnt == 1)
        {
            // Moving to 2 limits this swap to one run. The locked refrigerator object and its
            // collider give way to the unlocked object and the left and right door colliders.
            inputcnt++;

            st01.lockafter.SetActive(false);

            st01up.reflockafter.SetActive(true);

            st01col.reflockcol.SetActive(false);
            st01col.refleftcol.SetActive(true);
            st01col.refrightcol.SetActive(true);
        }

        // While opcnt01 is 1, every back press reopens the name input. Only NameAfter moves the
        // step on.
        if (opcnt01 == 1)
        {
            ui.tool.move.obj.SetActive(false);

            up_screen.allblocker.SetActive(true);
            nameinput.SetActive(true);
        }

        // The count stays at 2 here. IOpLetterEnd advances it 1.2 s after the last letter page is
        // closed.
        if (opcnt01 == 2)
        {
            UpscreenClose(true);
            UpscreenShow("Up_OpLetter", "upscreen", true);
            ui.tool.action.obj.SetActive(false);
            opback.PlayForward();
            StartCoroutine(IOpLetter());

        }

        // Moving from step 3 to 4 ends the opening. The course panel shows now, and OPEnd opens
        // this stage's menu 1 s later.
        if (opcnt01 == 3)
        {
            opcnt01++;
            ui.stfullcourse.SetActive(true);

            StartCoroutine(OPEnd());
        }

        if (stserif == 1)
        {
            stserif++;

            btn.top_limiter = false;
        }
    }

    IEnumerator OPEnd()
    {
        yield return new WaitForSeconds(1f);

        ui.tool.move.obj.SetActive(false);
        // The index is stage_num minus 1, so a stage_num of 1 opens ui.stmenu[0].
        ui.stmenu[GameEngine.stage_num - 1].SetActive(true);

        ui.stfullblocker.SetActive(false);
    }
    IEnumerator IOpLetter()
    {
        // Waits 1.2 s after the opback fade has started, then shows page 0 and the button that
        // drives OnOpText.
        yield return new WaitForSeconds(1.2f);
        NGUIExtention.SetActive(optexts[0], true);
        opbackbtn.SetActive(true);
    }

    /// <summary>
    /// For pages 0–5, each call hides page opbackcnt, shows the next page and plays the letter
    /// sound, so optexts needs at least six entries. The sixth call hides page 5, reverses the
    /// fade, hides the button and starts IOpLetterEnd. Later calls match no case and do nothing.
    /// </summary>
    public void OnOpText()
    {
        switch (opbackcnt)
        {
            case 0:
                opbackcnt++;
                AudioController.Play("letter");
                NGUIExtention.SetActive(optexts[0], false);
                NGUIExtention.SetActive(optexts[1], true);
                break;

            case 1:
                opbackcnt++;
                AudioController.Play("letter");
                NGUIExtention.SetActive(optexts[1], false);
                NGUIExtention.SetActive(optexts[2], true);
                break;

            case 2:
                opbackcnt++;
                AudioController.Play("letter");
                NGUIExtention.SetActive(optexts[2], false);
                NGUIExtention.SetActive(optexts[3], true);
                break;

            case 3:
                opbackcnt++;
                AudioController.Play("letter");
                NGUIExtention.SetActive(optexts[3], false);
                NGUIExtention.SetActive(optexts[4], true);
                break;

            case 4:
                opbackcnt++;
                AudioController.Play("letter");
                NGUIExtention.SetActive(optexts[4], false);
                NGUIExtention.SetActive(optexts[5], true);
                break;

            case 5:
                opbackcnt++;
                NGUIExtention.SetActive(optexts[5], false);
                opback.PlayReverse();
                opbackbtn.SetActive(false);
                StartCoroutine(IOpLetterEnd());
                break;
        }

    }
    IEnumerator IOpLetterEnd()
    {
        yield return new WaitForSeconds(1.2f);

        // Moves the opening to step 3, so the next back press finishes it.
        opcnt01++;

        UpscreenClose(true);
        UpscreenShow("Up_Text", "upscreen", false);
        TextShow("オープニングセリフ", 8);

        ui.tool.action.obj.SetActive(true);
    }
    /// <summary>
    /// Closes the name input and moves the opening from step 1 to 2, so the next back press opens
    /// the letter.
    /// </summary>
    public void NameAfter()
    {
        nameinput.SetActive(false);
        opcnt01++;

        UpscreenShow("Up_Text", "upscreen", false);
        TextShow("オープニングセリフ", 3);
    }



    public void OnScr06Door()
    {
        UpscreenShow("Up_RoomDoor", "upscreen", true);
    }

    //メモ初期
    public void OnItemMemo()
    {
        ItemGet("Item_memo_01", true, true);

        st01.itemmemoafter.SetActive(true);

        st01up.memoafter.SetActive(true);

        st01col.itemmemocol.SetActive(false);

        UpscreenShow("Item_memo_01", "upscreen", false);
        TextShow("アイテムゲット時St01", 0);
    }
    //メモヒント時
    public void OnUpItemMemo()
    {
        // Swaps the first memo item for the second and shows it in place of the current panel.
        ItemUse("Item_memo_01");
        ItemGet("Item_memo_02", true, true);

        UpscreenClose(true);
        UpscreenShow("Item_memo_02", "upscreen", false);
    }
    //キッチン
    public void OnCookDoll()
    {
        UpscreenShow("Up_Cam02Table", "upscreen", true);
    }
    //キッチン机
    public void OnItemDish()
    {
        ItemGet("Item_Salad_01", true, true);

        st01.itemdish.SetActive(false);

        UpscreenShow("Item_Salad_01", "upscreen", false);
        TextShow("アイテムゲット時St01", 2);
    }


    //サラダ:料理中時
    public void OnUpItemDish_Salad()
    {
        // Runs only while item_state contains Item_Tray_u; otherwise the tap does nothing. Both
        // the tray and the first salad are consumed to produce the second salad.
        if (item.item_state.Contains("Item_Tray_u"))
        {
            ItemUse("Item_Tray");
            ItemUse("Item_Salad_01");
            ItemGet("Item_Salad_02", true, true);

            UpscreenClose(true);
            UpscreenShow("Item_Salad_02", "upscreen", false);
            TextShow("ステージ01セリフ", 2);
        }
    }


    //机元
    public void OnTable03()
    {
        UpscreenShow("Up_Cam04Table_Cutlery", "upscreen", true);
    }

    //冷蔵庫（ロック有り
    public void OnUpLock()
    {
        lockst01.Init();
        UpscreenShow("Up_RefrigeratorLock", "upscreen", true);
    }

    //ロック解除後
    public void LockAfter()
    {
        // Raises inputcnt to 1, so the next back press in BackBtnAction swaps in the unlocked
        // refrigerator.
        inputcnt++;
        TextShow("共通セリフ", 4);

        ui.tool.top.obj.SetActive(false);
        ui.tool.action.obj.SetActive(false);
        up_screen.allblocker.SetActive(true);

        StartCoroutine(ILockAfter());
    }

    /// <summary>
    /// Plays lock01 after 0.8 s and lock02 0.5 s later. After another 1.0 s, 2.3 s in total, it
    /// restores the tools and removes the blocker that LockAfter raised.
    /// </summary>
    IEnumerator ILockAfter()
    {
        yield return new WaitForSeconds(0.8f);

        st01tween.lock01.PlayForward();

        yield return new WaitForSeconds(0.5f);

        st01tween.lock02.PlayForward();

        yield return new WaitForSeconds(1.0f);



        ui.tool.top.obj.SetActive(true);
        ui.tool.action.obj.SetActive(true);
        up_screen.allblocker.SetActive(false);
    }

    //トレー取得時（サラダ料理中）
    public void OnItemTray()
    {
        ItemGet("Item_Tray", true, true);

        st01up.itemtrayafter.SetActive(true);

        st01col.itemtraycol.SetActive(false);

        UpscreenShow("Item_Tray", "upscreen", false);
        TextShow("アイテムゲット時St01", 4);
    }

    //料理完成後
    public void OnUpCockMan()
    {
        if (!isdishok && !isdishon)
        {

            if (item.item_state.Contains("Item_Salad_02_u"))  //サラダ再構築後かそうでないか
            {
                ItemUse("Item_Salad_02");

                st01.cookdish.SetActive(true);

                st01up.cookondish.SetActive(true);
                st01up.up_cockdish.SetActive(true);
                st01up.up_traysalad.SetActive(true);

                isdishon = true;
                isdishok = true;

                ui.tool.top.obj.SetActive(false);
                ui.tool.action.obj.SetActive(false);
                up_screen.allblocker.SetActive(true);

                StartCoroutine(ISaladOk());

            }
            else if (item.item_state.Contains("Item_Salad_01_u"))
            {            
                TextShow("ステージ01セリフ", 0);
            }
        }
    }

    /// <summary>
    /// Staged reveal: after 0.8 s the text closes and the cook face shows; after 0.8 s the first
    /// tween plays; after 0.8 s the second tween and the cookgood objects appear; after 1.2 s input
    /// returns. The exit key is granted only at the end of this 3.6 s sequence.
    /// </summary>
    IEnumerator ISaladOk()
    {
        yield return new WaitForSeconds(0.8f);

        TextClose();
        UpscreenShow("Up_CookFace", "upscreen", true);
        ui.tool.action.obj.SetActive(false);

        yield return new WaitForSeconds(0.8f);

        st01up.cookuplaugh.SetActive(true);
        st01tween.cook01.PlayForward();

        yield return new WaitForSeconds(0.8f);

        st01up.cookupgood.SetActive(true);
        st01tween.cook02.PlayForward();

        st01.cookgood.SetActive(true);
        st01up.cooklaugh.SetActive(true);
        st01up.cookgood.SetActive(true);

        yield return new WaitForSeconds(1.2f);

        ui.tool.top.obj.SetActive(true);
        ui.tool.action.obj.SetActive(true);
        up_screen.allblocker.SetActive(false);

        ItemGet("Item_Exit_Key", true, true);
        KeyUpChange();

        TextShow("アイテムゲット時St01", 6);
    }

    /// <summary>
    /// Replaces the current panel with the exit key item view.
    /// </summary>
    private void KeyUpChange()
    {
        UpscreenClose(true);
        UpscreenShow("Item_Exit_Key", "upscreen", false);
    }


    //FAで使用
    [System.Serializable]
    public class St01Obj
    {
        public GameObject itemmemoafter;
        public GameObject itemdish;
        public GameObject cookdish;
        public GameObject cookgood; 
        public GameObject lockafter;
    }

    [System.Serializable]
    public class St01UpObj
    {
        public GameObject itemtrayafter;
        public GameObject memoafter;
        public GameObject refleftdoor;
        public GameObject refrightdoor;
        public GameObject reflockafter;
        public GameObject up_cockdish;
        public GameObject up_traysalad;
        public GameObject cookondish;
        public GameObject cooklaugh;
        public GameObject cookuplaugh;
        public GameObject cookgood;
        public GameObject cookupgood;
    }

    [System.Serializable]
    public class St01ColObj
    {
        public GameObject itemmemocol;
        public GameObject reflockcol;
        public GameObject refleftcol;
        public GameObject refrightcol;
        public GameObject itemtraycol;
    }

    [System.Serializable]
    public class St01TweenObj
    {
        public TweenAlpha lock01;
        public TweenAlpha lock02;
        public TweenAlpha cook01;
        public TweenAlpha cook02;
    }
}
