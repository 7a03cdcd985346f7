/*
 * Drives stage 3 on top of GameManager. Start opens the intro screens, click handlers give out and
 * combine items, and coroutines play timed sequences with both toolbars hidden and
 * up_screen.allblocker raised, restoring them at the end. Bool flags carry progress between
 * handlers. InputSt03 reports a solved code through InputAfter, and the next back press opens the
 * shelf. OnBowlIn, StageUpdate and BowlShake lead from Bowl B and the whisk to Bowl C. Serving
 * Bowl C on the dish gives the exit key.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Manager03 : GameManager
{
    /// <summary>
    /// Only st03 and st03up hold objects; the St03ColObj and St03TweenObj groups have no fields.
    /// </summary>
    [Header("St03変数")]
    [SerializeField]
    St03Obj st03;
    [SerializeField]
    St03UpObj st03up;
    [SerializeField]
    St03ColObj st03col;
    [SerializeField]
    St03TweenObj st03tween;

    //共通
    int inputcnt;
    bool isrecipeget;
    /// <summary>
    /// False until the code is solved and IInputAfter runs. It switches the shelf door from showing
    /// the input panel to opening and closing.
    /// </summary>
    bool isinput;
    /// <summary>
    /// Set by IBowlShakeStop once the bowl is in place. BowlShake clears it again, so OnBowlIn
    /// needs Bowl B selected once more.
    /// </summary>
    bool isbowlbin;
    /// <summary>
    /// Whisk dragging is on. StageUpdate moves the whisk only while this flag and isbowlbin are
    /// both true.
    /// </summary>
    bool iswhiskin;
    /// <summary>
    /// Set by the bowl and whisk pickups. Whichever is picked up second sees the other's flag and
    /// yields the combined Item_Bowl_A_whisk.
    /// </summary>
    bool isgetbowla;
    bool isgetwhisk;

    /// <summary>
    /// Set by BowlShake(1). After that, OnBowlIn consumes Bowl B when it puts the bowl back in.
    /// </summary>
    bool ismaze1;
    /// <summary>
    /// Once true, the dish ignores further clicks, so the key sequence runs once.
    /// </summary>
    bool iskeyget;

    [System.Serializable]
    public class St03Obj
    {
        public GameObject itembook;
        public GameObject itemwhisk;
        public GameObject itembowla;
        public GameObject itemsorbet;
        public GameObject cookdish;
        public GameObject cookgood;
    }
    [System.Serializable]
    public class St03UpObj
    {
        public GameObject itembook;
        public GameObject bookobj;
        public GameObject bookpage1;
        public GameObject bookpageafter;
        public GameObject itemwhisk;
        public GameObject itemsorbet;
        public GameObject refsorbet;
        public GameObject shelfopen;
        public GameObject itembowlb;
        public GameObject whiskuse;
        public GameObject bowlkanse;
        public GameObject bowlbin;
        public GameObject shakeobj;
        public GameObject dishsauce;
        public GameObject dishupsauce;
        public GameObject cooklaugh;
        public GameObject cookuplaugh;
        public GameObject cookgood;
        public GameObject cookupgood;
        public GameObject bookobj02;
        public GameObject cookdishtable;
        public GameObject cookgoodtable;
    }
    [System.Serializable]
    public class St03ColObj
    {

    }
    [System.Serializable]
    public class St03TweenObj
    {

    }

    /// <summary>
    /// The base coroutine finishes before any stage UI is touched. Then the blocker and the
    /// full-course screen go up, and one second later the menu for this stage appears and the full
    /// blocker drops.
    /// </summary>
    protected override IEnumerator Start()
    {
        yield return StartCoroutine(base.Start());

        ui.tool.action.obj.SetActive(true);

        yield return new WaitForSeconds(0.01f);
        screen.blocker.SetActive(true);
        ui.stfullcourse.SetActive(true);
        AudioController.PlayMusic("BGM");
        yield return new WaitForSeconds(1f);
        
        // stage_num is 1-based, so stage 3 shows stmenu[2].
        ui.stmenu[GameEngine.stage_num-1].SetActive(true);
        ui.stfullblocker.SetActive(false);
        
    }

    public override void StartMenuClose()
    {
        base.StartMenuClose();
        UpscreenShow("Up_Text", "upscreen");
        TextShow("ステージ03セリフ", 0);
    }

    protected override void StageUpdate()
    {
        //アイテム使用
        if (isbowlbin)
        {
            if (iswhiskin)
            {
                // Each frame, converts the pointer's screen position to world space and puts the
                // whisk there, so it follows the pointer.
                Vector3 objPos = main_camera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -2));
                st03up.whiskuse.transform.position=objPos;
            }
        }
    }

    //ギミック処理
    protected override void Gimmic(Transform obj3d = null, Transform obj2d = null)
    {
        base.Gimmic(obj3d, obj2d);

        // A null transform leaves its name empty.
        string gimmic3d = string.Empty;
        string gimmic2d = string.Empty;

        if (obj3d != null)
        {
            gimmic3d = obj3d.name;
        }
        if (obj2d != null)
        {
            gimmic2d = obj2d.name;
            Debug.Log(gimmic2d);
        }
    }

    //移動時イベント
    public override void LocationEvent(int screen_num)
    {
        base.LocationEvent(screen_num);
    }


    //戻るボタン
    public override void BackBtnAction()
    {
        base.BackBtnAction();

        // inputcnt becomes 1 only after InputAfter. Raising it to 2 here makes the shelf-opening
        // sequence run on the first back press after solving and never again.
        if (inputcnt == 1)
        {
            inputcnt++;
            ui.tool.top.obj.SetActive(false);
            ui.tool.action.obj.SetActive(false);
            up_screen.allblocker.SetActive(true);
            StartCoroutine(IInputAfter());
        }

    }


    public void OnItemBook()
    {
        ItemGet("Item_Mannerbook01", true, true);
        st03.itembook.SetActive(false);
        st03up.itembook.SetActive(false);

        UpscreenShow("Item_Mannerbook01", "upscreen");
    }

    public void OnUpItemBook()
    {
        AudioController.Play("letter");
        // Both objects are flipped together, so the cover and the page keep their starting
        // relationship on each click.
        st03up.bookobj.SetActive(!st03up.bookobj.activeSelf);
        st03up.bookpage1.SetActive(!st03up.bookpage1.activeSelf);
    }

    public void OnUpItemBook02()
    {
        AudioController.Play("letter");
        st03up.bookobj02.SetActive(!st03up.bookobj02.activeSelf);
        st03up.bookpageafter.SetActive(!st03up.bookpageafter.activeSelf);
    }

    public void OnItemRecipe()
    {
        // Swaps book 01 for book 02 and adds the recipe. The current close-up is closed before the
        // recipe is shown.
        ItemUse("Item_Mannerbook01");
        ItemGet("Item_Mannerbook02", true, true);
        ItemGet("Item_recipe", true, true);

        st03up.bookpage1.SetActive(false);

        isrecipeget = true;
        UpscreenClose(true);
        UpscreenShow("Item_recipe", "upscreen");
        
    }

    public void OnItemWhisk()
    {
        // The order of pickups does not matter. Whisk then bowl, or bowl then whisk, both end with
        // Item_Bowl_A_whisk and the single item removed.
        if(isgetbowla)
        {
            ItemUse("Item_Bowl_A");
            ItemGet("Item_Bowl_A_whisk", true, true);
            UpscreenShow("Item_Bowl_A_whisk", "upscreen");
        }
        else
        {
            ItemGet("Item_whisk", true, true);
            UpscreenShow("Item_whisk", "upscreen");
        }

        TextShow("アイテムゲット時St03",7);
        st03.itemwhisk.SetActive(false);
        st03up.itemwhisk.SetActive(false);

        isgetwhisk = true;
    }
    public void OnItemSouceBowlA()
    {
        if(isgetwhisk)
        {
            ItemUse("Item_whisk");
            ItemGet("Item_Bowl_A_whisk", true, true);
            UpscreenShow("Item_Bowl_A_whisk", "upscreen");
        }
        else
        {
            ItemGet("Item_Bowl_A", true, true);
            UpscreenShow("Item_Bowl_A", "upscreen");
        }
        TextShow("アイテムゲット時St03",3);
        st03.itembowla.SetActive(false);
        isgetbowla = true;
    }

    public void OnUpItemBowlA()
    {
        //アイテム使用
        UpscreenShow("Up_Bowl_A", "upscreen", true);
    }

    public void OnItemSorbet()
    {
        ItemGet("Item_Sorbet_01", true, true);
        st03.itemsorbet.SetActive(false);
        st03up.itemsorbet.SetActive(false);

        UpscreenShow("Item_Sorbet_01", "upscreen");
        TextShow("アイテムゲット時St03",0);
    }

    public void OnUpItemSorbet02()
    {
        //アイテム使用
        UpscreenShow("Up_St03_Sorbet_02", "upscreen", true);
    }

    public void OnUpRefCase()
    {
        //アイテム使用
        if (item.item_state.Contains("Item_Sorbet_01_u"))
        {
            ItemUse("Item_Sorbet_01");
            ItemGet("Item_St03_Sorbet_02", true, false);

            st03up.refsorbet.SetActive(true);
        }
    }

    public void OnUpKitchenShelfDoor()
    {
        // Before the code is solved, the door opens the input panel. Afterwards it toggles the
        // open shelf with a sound.
        if (!isinput)
        {
            //入力へ
            UpscreenShow("Up_KitchenInput", "upscreen", true);
        }
        else
        {
            AudioController.Play("Closet_Open");
            st03up.shelfopen.SetActive(!st03up.shelfopen.activeSelf);
        }
    }

    /// <summary>
    /// InputSt03 calls this on a correct code. inputcnt goes from 0 to 1, which arms BackBtnAction.
    /// </summary>
    public void InputAfter()
    {
        inputcnt++;

        TextShow("共通セリフ",4);
    }

    IEnumerator IInputAfter()
    {
        // The half-second delay lets the back action finish before the shelf opens and input is
        // unblocked.
        yield return new WaitForSeconds(0.5f);

        isinput = true;
        st03up.shelfopen.SetActive(true);
        ui.tool.top.obj.SetActive(true);
        ui.tool.action.obj.SetActive(true);
        up_screen.allblocker.SetActive(false);

    }

    public void OnItemSouceBowlB()
    {
        ItemGet("Item_Bowl_B", true, true);
        st03up.itembowlb.SetActive(false);

        UpscreenShow("Item_Bowl_B", "upscreen");
        TextShow("アイテムゲット時St03",5);
    }

    public void OnUpCookDishObj()
    {
        if(!iskeyget)
        {
            //ボウルC
            if (item.item_state.Contains("Item_Bowl_C_u"))
            {
                ItemUse("Item_Bowl_C");
                st03.cookdish.SetActive(true);
                st03up.cookdishtable.SetActive(true);
                st03up.dishsauce.SetActive(true);
                st03up.dishupsauce.SetActive(true);

                ui.tool.top.obj.SetActive(false);
                ui.tool.action.obj.SetActive(false);
                up_screen.allblocker.SetActive(true);
                StartCoroutine(ICookGood());
            }
            else if(item.item_state.Contains("Item_Bowl_A_u")|| item.item_state.Contains("Item_Bowl_B_u"))
            {
                TextShow("ステージ03セリフ", 5);
            }
            else
            {
                TextShow("ステージ03セリフ", 3);
            }
        }
    }

    /// <summary>
    /// A timed reaction of 0.8, 0.5, 0.8 and 0.8 seconds, about 2.9 seconds in all. Input stays
    /// blocked until the end, when controls return, iskeyget is set and the key is given.
    /// </summary>
    IEnumerator ICookGood()
    {
        yield return new WaitForSeconds(0.8f);
        TextClose();
        UpscreenShow("Up_CookFace", "upscreen", true);
        ui.tool.action.obj.SetActive(false);

        yield return new WaitForSeconds(0.5f);
        st03up.cooklaugh.SetActive(true);
        st03up.cookuplaugh.SetActive(true);

        yield return new WaitForSeconds(0.8f);
        st03up.cookgood.SetActive(true);
        st03up.cookupgood.SetActive(true);
        st03.cookgood.SetActive(true);
        st03up.cookgoodtable.SetActive(true);

        yield return new WaitForSeconds(0.8f);

        ui.tool.top.obj.SetActive(true);
        ui.tool.action.obj.SetActive(true);
        up_screen.allblocker.SetActive(false);
        iskeyget = true;
        ItemGet("Item_Exit_Key", true, true);
        KeyUpChange();
    }

    void KeyUpChange()
    {
        UpscreenClose(true);
        UpscreenShow("Item_Exit_Key","upscreen");
    }

    public void OnBowlIn()
    {
        // Two phases. Without the bowl in place, Bowl B must be selected, and the bowl fades in
        // over 2.0 seconds (1.2 plus 0.8) before isbowlbin is set. With it in place, a press
        // starts whisk dragging, which hides the action bar until ReleaseBowlIn.
        if(isbowlbin)
        {
            //Whisk開始
            iswhiskin = true;
            st03up.shakeobj.SetActive(true);
            ui.tool.action.obj.SetActive(false);

        }
        else
        {
            if (item.item_state.Contains("Item_Bowl_B_u"))
            {
                if(ismaze1)
                {
                    ItemUse("Item_Bowl_B");
                }
                // Bowl B is kept on the first pass and consumed only once ismaze1 is set, that is
                // after a BowlShake(1).
                st03up.bowlbin.GetComponent<TweenAlpha>().PlayForward();
                ui.tool.top.obj.SetActive(false);
                ui.tool.action.obj.SetActive(false);
                up_screen.allblocker.SetActive(true);
                StartCoroutine(IBowlShakeStop());
            }
        }
    }

    IEnumerator IBowlShakeStop()
    {
        yield return new WaitForSeconds(1.2f);

        st03up.bowlbin.GetComponent<TweenAlpha>().PlayReverse();

        yield return new WaitForSeconds(0.8f);

        st03up.whiskuse.SetActive(true);
        ui.tool.top.obj.SetActive(true);
        ui.tool.action.obj.SetActive(true);
        up_screen.allblocker.SetActive(false);
        isbowlbin = true;
    }

    public void ReleaseBowlIn()
    {
        // Ends dragging but leaves isbowlbin set, so another press resumes whisking without
        // redoing the bowl fade.
        iswhiskin = false;
        st03up.shakeobj.SetActive(false);
        ui.tool.action.obj.SetActive(true);
    }

    public void BowlShake(int size)
    {
        // Sizes other than 1 and 2 do nothing. Size 1 fades the bowl contents to half alpha,
        // clears isbowlbin and sets ismaze1, so the bowl must be put back in before whisking
        // continues.
        if(size==1)
        {
            TweenAlpha tween = st03up.bowlkanse.GetComponent<TweenAlpha>();
            tween.to = 0.5f;
            tween.PlayForward();
            ui.tool.top.obj.SetActive(false);
            ui.tool.action.obj.SetActive(false);
            up_screen.allblocker.SetActive(true);

            isbowlbin = false;
            ismaze1 = true;
            StartCoroutine(IBowlMaze01());
        }
        else if(size==2)
        {
            TweenAlpha tween = st03up.bowlkanse.GetComponent<TweenAlpha>();
            // The tween starts from the current alpha, for example 0.5 after a size-1 shake, so
            // the fade to 1 continues without a jump.
            tween.from = st03up.bowlkanse.GetComponent<SpriteRenderer>().color.a;
            tween.to = 1;
            tween.PlayForward();
            iswhiskin = false;
            isbowlbin = false;
            st03up.whiskuse.SetActive(false);

            ui.tool.top.obj.SetActive(false);
            ui.tool.action.obj.SetActive(false);
            up_screen.allblocker.SetActive(true);
            StartCoroutine(IBowlCGet());
        }
    }

    IEnumerator IBowlMaze01()
    {
        yield return new WaitForSeconds(0.8f);

        ui.tool.top.obj.SetActive(true);
        ui.tool.action.obj.SetActive(true);
        up_screen.allblocker.SetActive(false);
    }
    IEnumerator IBowlCGet()
    {
        yield return new WaitForSeconds(0.5f);
        // Uses the bowl, the whisk and the combined item, covering whichever form they are held
        // in, before Bowl C is given.
        ItemUse("Item_Bowl_A");
        ItemUse("Item_whisk");
        ItemUse("Item_Bowl_A_whisk");

        ui.tool.top.obj.SetActive(true);
        ui.tool.action.obj.SetActive(true);
        up_screen.allblocker.SetActive(false);
        ItemGet("Item_Bowl_C", true, true);
        UpBowlChange();
        TextShow("アイテムゲット時St03", 9);
    }

    /// <summary>
    /// Closes the current close-up first so that the new item view replaces it.
    /// </summary>
    void UpBowlChange()
    {
        UpscreenClose(true);
        UpscreenShow("Item_Bowl_C","upscreen");
    }

}
