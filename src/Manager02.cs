/*
 * Runs stage 2 on top of GameManager as a chain of item steps that ends with Item_Exit_Key. The
 * steps are the refrigerator lock driven by InputSt02, the right refrigerator side that yields
 * Item_St02_Y_Soup, the stove pot where a ladle and a dish give Item_St02_G_Soup, the table mat,
 * and the cook. Solving the lock reaches InputAfter, which sets inputcnt; the next back press then
 * plays IInputAfter to unlock and open the door. Timed sequences hide the tools and raise
 * up_screen.allblocker until they finish.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Manager02 : GameManager
{

    [Header("St02変数")]
    [SerializeField] St02Obj st02;
    [SerializeField] St02UpObj st02up;
    [SerializeField] St02ColObj st02col;
    [SerializeField] St02TweenObj st02tween;

    /// <summary>
    /// Set to 1 by InputAfter. The next back press moves it to 2 and starts IInputAfter, so the
    /// door opens only once.
    /// </summary>
    private int inputcnt;   //点滅可能回数検知用

    #region   検知用bool
    private bool isladle;
    private bool isinput;
    private bool isnabeopen;
    private bool isladleuse;
    private bool isrefopen;
    private bool isdishget;
    private bool isdishon;
    private bool issoupon;
    #endregion


    /// <summary>
    /// There is no opening here. After the base Start, it shows the course panel and, 1 s later,
    /// the menu at ui.stmenu[stage_num - 1].
    /// </summary>
    protected override IEnumerator Start()
    {
        yield return StartCoroutine(base.Start());

        ui.tool.action.obj.SetActive(true);
        //黒幕をスクリーンより前に配置
        yield return new WaitForSeconds(0.01f);
        screen.blocker.SetActive(true);

        ui.stfullcourse.SetActive(true);
        AudioController.PlayMusic("BGM");

        yield return new WaitForSeconds(1.0f);

        ui.stmenu[GameEngine.stage_num - 1].SetActive(true);
        ui.stfullblocker.SetActive(false);
    }

    public override void StartMenuClose()
    {
        base.StartMenuClose();
        UpscreenShow("Up_Text", "upscreen", false);
        TextShow("ステージ02セリフ", 0);
    }


    //中身あり時の実行まとめ
    protected override void StageUpdate()
    {
    }

    //ギミック反応処理まとめ
    protected override void Gimmic(Transform obj3d = null, Transform obj2d = null)
    {
        // After the base handling, the 2D object's name is written to the Unity console when one
        // is passed.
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
            Debug.Log(name2d);
        }
    }

    public override void LocationEvent(int screen_num)
    {
        base.LocationEvent(screen_num);
    }


    //スクリーン戻るボタンの実行内容
    public override void BackBtnAction()
    {
        base.BackBtnAction();

        if (inputcnt == 1)
        {
            inputcnt++;

            // Input stays blocked for 0.5 s until IInputAfter restores it.
            ui.tool.top.obj.SetActive(false);
            ui.tool.action.obj.SetActive(false);
            up_screen.allblocker.SetActive(true);

            StartCoroutine(IInputAfter());
        }
    }
    //メインクッキング
    public void OnUpCookObj()
    {
        if (item.item_state.Contains("Item_St02_Y_Soup"))
        {
            ItemUse("Item_St02_Y_Soup");

            st02.cookdishon.SetActive(true);

            st02up.cookdish.SetActive(true);
            st02up.cookondish.SetActive(true);

            ui.tool.top.obj.SetActive(false);
            ui.tool.action.obj.SetActive(false);
            up_screen.allblocker.SetActive(true);

            StartCoroutine(ICookGood());

        }

        else if (item.item_state.Contains("Item_St02_G_Soup_u"))
        {
            TextShow("ステージ02セリフ", 5);
        }
    }

    /// <summary>
    /// Timing: after 0.8 s the cook face shows, after 0.5 s the cooklaugh objects, after 0.8 s the
    /// cookgood objects, and after a final 0.8 s input is restored and the exit key is granted, 2.9
    /// s in all.
    /// </summary>
    IEnumerator ICookGood()
    {
        yield return new WaitForSeconds(0.8f);

        TextClose();
        UpscreenShow("Up_CookFace", "upscreen", true);
        ui.tool.action.obj.SetActive(false);

        yield return new WaitForSeconds(0.5f);

        st02up.cooklaugh.SetActive(true);
        st02up.cookuplaugh.SetActive(true);

        yield return new WaitForSeconds(0.8f);

        st02up.cookgood.SetActive(true);
        st02up.cookupgood.SetActive(true);
        st02.cookgood.SetActive(true);
        st02up.cooktablegood.SetActive(true);

        yield return new WaitForSeconds(0.8f);

        ui.tool.top.obj.SetActive(true);
        ui.tool.action.obj.SetActive(true);
        up_screen.allblocker.SetActive(false);

        ItemGet("Item_Exit_Key", true, true);
        KeyUpChange();

        TextShow("アイテムゲット時St02", 8);
    }

    private void KeyUpChange()
    {
        UpscreenClose(true);
        UpscreenShow("Item_Exit_Key", "upscreen", false);
    }
    //マットのうえ
    public void OnUpCam04TableMat()
    {
        // issoupon locks the mat once soup has been placed. With the mat empty, Item_St02_G_Soup
        // is tried before Item_St02_Dish, so holding both places the soup. With a bare dish on the
        // mat, a tap picks it back up and returns Item_St02_Dish.
        if (!issoupon)
        {
            if (!isdishon)  //スープ不所持で実行　：皿あり（置く処理）
            {
                if (item.item_state.Contains("Item_St02_G_Soup_u"))
                {
                    ItemUse("Item_St02_G_Soup");

                    st02.cam04dishsoupin.SetActive(true);
                    st02up.tablesoup.SetActive(true);

                    isdishon = true;
                    issoupon = true;

                }

                else if (item.item_state.Contains("Item_St02_Dish_u"))
                {
                    ItemUse("Item_St02_Dish");

                    st02.cam04dish.SetActive(true);
                    st02up.tabledish.SetActive(true);

                    isdishon = true;
                }
            }

            else     //皿あり（皿取る処理）
            {
                ItemGet("Item_St02_Dish", true, true);

                st02.cam04dish.SetActive(false);
                st02up.tabledish.SetActive(false);

                isdishon = false;

                UpscreenShow("Item_St02_Dish", "upscreen", false);
                TextShow("アイテムゲット時St02", 0);
            }
        }
    }

    //お玉
    public void OnItemLadle()
    {
        ItemGet("Item_St02_Ladle", true, true);

        st02up.itemladle.SetActive(false);

        UpscreenShow("Item_St02_Ladle", "upscreen", false);
        TextShow("アイテムゲット時St02", 4);
    }

    //皿
    public void OnItemDish()
    {
        ItemGet("Item_St02_Dish", true, true);

        st02.itemdish.SetActive(false);

        st02up.itemdish.SetActive(false);

        UpscreenShow("Item_St02_Dish", "upscreen", false);
        TextShow("アイテムゲット時St02", 0);
    }

    //コンロ
    public void OnStoveSt02()
    {
        // Entering the stove view resets the pot to closed, with isnabeopen false and nabehuta
        // hidden. NabeChange flips both together, so nabehuta is active exactly while isnabeopen
        // is true. closeladle is shown again here because opening hides it.
        isnabeopen = false;

        st02up.nabehuta.SetActive(false);

        if (isladleuse)
        {
            st02up.closeladle.SetActive(true);
        }
        UpscreenShow("Up_Stove", "upscreen", true);
    }

    //コンロ鍋
    public void OnStoveNabe()
    {

        if (!isnabeopen)  //Stの鍋が開いていない場合
        {
            NabeChange();
        }

        else if (!isladleuse)  //開いていて、お玉まだつかっていないなら
        {
            if (item.item_state.Contains("Item_St02_Ladle_u"))   //お玉持っていて実行すれば
            {
                isladleuse = true;

                ItemUse("Item_St02_Ladle");

                st02up.nabeladle.SetActive(true);
            }

            else   //持ってなくて場合
            {
                TextShow("ステージ02セリフ", 3);
            }
        }

        else            //お玉つかっていて実行
        {
            if (item.item_state.Contains("Item_St02_Dish_u"))//皿持っているなら
            {
                ItemUse("Item_St02_Dish");

                ItemGet("Item_St02_G_Soup", true, true);

                UpscreenShow("Item_St02_G_Soup", "upscreen", false);
                TextShow("アイテムゲット時St02", 2);
            }
        }

    }

    //コンロ鍋　
    private void NabeChange()
    {
        // closeladle is flipped only after the ladle has been used. From then on it shows while
        // the pot is closed and hides while it is open, the reverse of nabehuta.
        AudioController.Play("Lid");

        isnabeopen = !isnabeopen;
        st02up.nabehuta.SetActive(!st02up.nabehuta.activeSelf);

        if (isladleuse)
        {
            st02up.closeladle.SetActive(!st02up.closeladle.activeSelf);
        }
    }

    //冷蔵庫に入って右
    public void OnUpRightRefrigerator()
    {
        // Before isinput is set, a tap only shows the lock panel. After that, a closed door opens.
        // An open door yields Item_St02_Y_Soup the first time and closes on later taps, since
        // isdishget stays true.
        if (!isinput)   //入力前なら
        {
            UpscreenShow("Up_RefrigeratorInLock", "upscreen", true);
        }
        else          //入力後なら
        {
            if (!isrefopen)  //ドアが開いていない場合
            {
                RefOpen();
            }
            else           //ドアが開いているとき
            {
                if (!isdishget)
                {
                    isdishget = true;
                    ItemGet("Item_St02_Y_Soup", true, true);
                    st02up.itemdishafter.SetActive(true);
                    UpscreenShow("Item_St02_Y_Soup", "upscreen", false);
                    TextShow("アイテムゲット時St02", 6);
                }
                else                      //入力・皿とりのち
                {
                    RefOpen();
                }
            }
        }
    }

    /// <summary>
    /// refdishafter is flipped with the door only once the soup has been taken, which keeps it in
    /// step with the door from then on.
    /// </summary>
    private void RefOpen()
    {
        AudioController.Play("Lid");

        isrefopen = !isrefopen;
        st02up.refriindoor.SetActive(!st02up.refriindoor.activeSelf);

        if (isdishget)
        {
            st02up.refdishafter.SetActive(!st02up.refdishafter.activeSelf);
        }
    }

    /// <summary>
    /// InputSt02 calls this once its counters match. The line shows now, but the door waits for the
    /// next back press.
    /// </summary>
    public void InputAfter()
    {
        TextShow("共通セリフ", 4);
        inputcnt++;
    }

    /// <summary>
    /// isinput is set before RefOpen so OnUpRightRefrigerator treats the door as unlocked. Because
    /// RefOpen runs only after isinput is set and isrefopen starts false, this first call opens the
    /// door.
    /// </summary>
    IEnumerator IInputAfter()
    {
        yield return new WaitForSeconds(0.5f);

        isinput = true;

        RefOpen();

        ui.tool.top.obj.SetActive(true);
        ui.tool.action.obj.SetActive(true);
        up_screen.allblocker.SetActive(false);
    }


    //FAで使用
    [System.Serializable]
    public class St02Obj
    {
        public GameObject cookdishon;
        public GameObject cookgood;
        public GameObject itemdish;
        public GameObject cam04dish;
        public GameObject cam04dishsoupin;
    }

    [System.Serializable]
    public class St02UpObj
    {
        public GameObject itemdish;
        public GameObject itemladle;
        public GameObject itemdishafter;
        public GameObject refriindoor;

        public GameObject nabehuta;
        public GameObject nabeladle;
        public GameObject closeladle;
        public GameObject tabledish;
        public GameObject cookondish;
        public GameObject cooklaugh;
        public GameObject cookuplaugh;
        public GameObject cookgood;
        public GameObject cookupgood;
        public GameObject refdishafter;
        public GameObject tablesoup;
        public GameObject cookdish;
        public GameObject cooktablegood;
    }

    [System.Serializable]
    public class St02ColObj
    {
    }

    [System.Serializable]
    public class St02TweenObj
    {
    }
}
