/*
 * Runs stage seven's puzzle chain on top of GameManager. Scene tap handlers move items in and out
 * of the inventory through ItemGet and ItemUse, switch objects in the main view and the close-up
 * view, and show close-ups and dialogue lines. Private flags record finished steps, so the same
 * tap can do different things as the puzzle advances. Timed steps run as coroutines: each one
 * hides the tool bars and raises the close-up blocker at the start, then undoes both at the end.
 * The dish step finishes only when both the chocolate and the typed text are in, in either order,
 * and that starts the ending sequence that grants the exit key.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using TMPro;

public class Manager07 : GameManager

{

    [Header("St07変数")]
    [SerializeField] St07Obj st07;
    [SerializeField] St07UpObj st07up;
    [SerializeField] St07ColObj st07col;
    [SerializeField] St07TweenObj st07tween;

    /// <summary>
    /// Text-entry panel opened by OnUpCookDish and closed by KeyInputOk or KeyInputNg.
    /// </summary>
    public GameObject uidishinput;

    /// <summary>
    /// Set only at the end of ICookieHot, so the cookie can't be taken out while it bakes.
    /// </summary>
    bool iscookiehot;
    /// <summary>
    /// Set by IStarDoorOpen. Until then, tapping the house door shows the star-door close-up
    /// instead of toggling the door.
    /// </summary>
    bool isstarset;
    bool ischocobagget;
    bool issheetchoco;
    bool ischococut;
    bool isdecoon;
    /// <summary>
    /// isinput and isdishchoco are the two halves of the dish step. Whichever handler sets the
    /// second one starts ICookOk.
    /// </summary>
    bool isinput;
    bool isrecipelook;
    bool isdishchoco;
    /// <summary>
    /// Tracks the close-up stove door. OnStoveSt07 clears it on each entry, so the first tap there
    /// opens the door.
    /// </summary>
    bool isstoveopen;
    bool iscookieget;
    /// <summary>
    /// Rightmost x the decoration mask has reached. Starting at -5 lets the first drag move it, and
    /// it never moves back left.
    /// </summary>
    float nowmaskpos = -5f;

    protected override IEnumerator Start()
    {
        // The base start must finish before any stage UI is touched.
        yield return StartCoroutine(base.Start());
        ui.tool.action.obj.SetActive(true);

        yield return new WaitForSeconds(0.01f);
        screen.blocker.SetActive(true);
        ui.stfullcourse.SetActive(true);

        AudioController.PlayMusic("BGM");
        yield return new WaitForSeconds(1f);
        // stage_num is used 1-based here: stage_num 1 would pick stmenu[0].
        ui.stmenu[GameEngine.stage_num - 1].SetActive(true);
        ui.stfullblocker.SetActive(false);
    }

    /// <summary>
    /// After the start menu closes, shows the opening close-up and the first stage line.
    /// </summary>
    public override void StartMenuClose()
    {
        base.StartMenuClose();
        UpscreenShow("Up_Text", "upscreen");
        TextShow("ステージ07セリフ", 0);
    }

    protected override void StageUpdate()
    {
        // Runs only while the decorator is on the sheet and the cut isn't finished. Once
        // ischococut is set, this block is skipped for good.
        if (!ischococut && isdecoon)
        {
            var objpos = st07up.decoobj.transform.localPosition.x;
            // The mask trails the decorator by 3.4 units and only advances. With objpos 1.0 it
            // moves to -2.4; dragging back to 0.5 gives -2.9, which fails this test and leaves the
            // mask at -2.4.
            if (nowmaskpos <= objpos - 3.4f)
            {
                nowmaskpos = objpos - 3.4f;
                st07up.decomask.transform.localPosition =
                    new Vector3(nowmaskpos, st07up.decomask.transform.localPosition.y, -0.01f);

                // Marks appear at decorator positions 0, 1.5 and 3.43, and nothing in this block
                // hides them again.
                if (objpos >= 0) { st07up.decok01.SetActive(true); }
                if (objpos >= 1.5f) { st07up.decok02.SetActive(true); }
                // Reaching the end hides the decorator, stops this tracking and shows chocoafter,
                // which OnUpChocoAfter hides again when the chocolate is collected.
                if (objpos >= 3.43f)
                {
                    st07up.decok03.SetActive(true);
                    st07up.decoobj.SetActive(false);
                    ischococut = true;

                    st07col.chocoafter.SetActive(true);
                }
            }
        }
    }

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

    public override void BackBtnAction()
    {
        base.BackBtnAction();
    }

    public void OnWhiteBoardSt07()
    {
        OnWhiteBoard();
        if (!isrecipelook) { isrecipelook = true; }
    }

    /// <summary>
    /// Pickups share one pattern: add the item, hide its scene copy in each view that has one, then
    /// show its close-up and a pickup line chosen by index.
    /// </summary>
    public void OnItemScissors()
    {
        ItemGet("Item_Scissors");
        st07.itemscissors.SetActive(false);
        st07up.itemscissors.SetActive(false);
        UpscreenShow("Item_Scissors", "upscreen");
        TextShow("アイテムゲット時St07", 2);
    }

    public void OnItemBowl()
    {
        ItemGet("Item_Bowl_Choco_01");
        st07.itembowl.SetActive(false);
        st07up.itembowl.SetActive(false);
        UpscreenShow("Item_Bowl_Choco_01", "upscreen");
        TextShow("アイテムゲット時St07", 0);
    }

    public void OnItemStar()
    {
        ItemGet("Item_Star_Shape");
        st07up.itemstar.SetActive(false);
        UpscreenShow("Item_Star_Shape", "upscreen");
        TextShow("アイテムゲット時St07", 4);
    }

    public void OnUpKitCookie()
    {
        // The star cutter must be in its _u state. It is consumed, the kit shows the star cut in
        // both views, and Item_Cookie01 is granted.
        if (item.item_state.Contains("Item_Star_Shape_u"))
        {
            ItemUse("Item_Star_Shape");
            ItemGet("Item_Cookie01");
            st07.kitstar.SetActive(true);
            st07up.starshape.SetActive(true);
            UpscreenShow("Item_Cookie01", "upscreen");
            TextShow("アイテムゲット時St07", 6);
        }
        else { TextShow("ステージ07セリフ", 4); }
    }

    public void OnStoveSt07()
    {
        // Resetting before entering the stove view keeps the flag matching a closed door.
        isstoveopen = false;
        OnStove();
    }

    public void OnUpStoveOpenSt07()
    {
        // Three-way state. A closed door opens. An open door with the raw cookie in _u state
        // starts baking. An open door after baking hands out the hot cookie once. Any other tap
        // closes the door.
        if (!isstoveopen)
        {
            isstoveopen = true;
            OnUpStoveDoor();
        }
        else
        {

            if (item.item_state.Contains("Item_Cookie01_u"))
            {
                ItemUse("Item_Cookie01");
                st07.itemcookie.SetActive(true);
                st07up.itemcookie.SetActive(true);
                ui.tool.top.obj.SetActive(false);
                ui.tool.action.obj.SetActive(false);
                // The tool bars and the close-up blocker stay locked until ICookieHot releases
                // them.
                up_screen.allblocker.SetActive(true);

                StartCoroutine(ICookieHot());
            }
            else
            {
                // iscookieget stops a second hot cookie from being granted after the first is
                // taken.
                if (iscookiehot && !iscookieget)
                {
                    ItemGet("Item_Cookie02");
                    // The main-view cookie shown when baking started stays visible until this
                    // pickup hides it.
                    st07.itemcookie.SetActive(false);
                    st07up.itemcookiehot.SetActive(false);
                    UpscreenShow("Item_Cookie02", "upscreen");
                    TextShow("アイテムゲット時St07", 8);
                    iscookieget = true;
                }
                else
                {
                    isstoveopen = false;
                    OnUpStoveDoor();
                }
            }
        }
    }

    /// <summary>
    /// Bake sequence of about 3 seconds. The door closes at 0.5 s and the stove tween runs forward
    /// at 1 s. At 2 s the finish sound plays, the tween reverses and the close-up swaps to the hot
    /// cookie. At 3 s input unlocks and the cookie is marked hot.
    /// </summary>
    IEnumerator ICookieHot()
    {
        yield return new WaitForSeconds(0.5f);
        // Clearing the flag before closing the door means the next tap takes the opening branch.
        isstoveopen = false;
        OnUpStoveDoor();

        yield return new WaitForSeconds(0.5f);
        st07tween.stoveon.PlayForward();

        yield return new WaitForSeconds(1f);
        AudioController.Play("OvenFinish");
        st07tween.stoveon.PlayReverse();
        st07up.itemcookie.SetActive(false);
        st07up.itemcookiehot.SetActive(true);

        yield return new WaitForSeconds(1f);
        ui.tool.top.obj.SetActive(true);
        ui.tool.action.obj.SetActive(true);
        up_screen.allblocker.SetActive(false);

        iscookiehot = true;
    }

    /// <summary>
    /// Combining works from either side: here the hot cookie is tapped with either bowl in _u
    /// state, and OnUpItemChocoBowl covers the reverse. Only the cookie changes, into
    /// Item_Cookie03; the bowl is not consumed.
    /// </summary>
    public void OnUpItemCookie()
    {
        if (item.item_state.Contains("Item_Bowl_Choco_01_u"))
        {
            ItemUse("Item_Cookie02");
            ItemGet("Item_Cookie03");
            UpscreenClose(true);
            UpscreenShow("Item_Cookie03", "upscreen");
        }
        else if (item.item_state.Contains("Item_Bowl_Choco_02_u"))
        {
            ItemUse("Item_Cookie02");
            ItemGet("Item_Cookie03");
            UpscreenClose(true);
            UpscreenShow("Item_Cookie03", "upscreen");
        }
    }

    /// <summary>
    /// num picks which bowl close-up was tapped. Both give the same result, and any other value
    /// does nothing.
    /// </summary>
    public void OnUpItemChocoBowl(int num)
    {
        if (num == 1)
        {
            if (item.item_state.Contains("Item_Cookie02_u"))
            {
                ItemUse("Item_Cookie02");
                ItemGet("Item_Cookie03");
                UpscreenClose(true);
                UpscreenShow("Item_Cookie03", "upscreen");
            }
        }
        else if (num == 2)
        {
            if (item.item_state.Contains("Item_Cookie02_u"))
            {
                ItemUse("Item_Cookie02");
                ItemGet("Item_Cookie03");
                UpscreenClose(true);
                UpscreenShow("Item_Cookie03", "upscreen");
            }
        }
    }

    /// <summary>
    /// Entering the table view always starts with the house door object hidden, whatever state
    /// OnUpHouseDoor's toggle left it in.
    /// </summary>
    public void OnHouseObjCam07()
    {
        st07up.starhousedoor.SetActive(false);
        UpscreenShow("Up_Cam07Table", "upscreen", true);
    }

    public void OnUpHouseDoor()
    {
        if (!isstarset)
        { UpscreenShow("Up_Cam07TableStar", "upscreen", true); }
        else
        {
            AudioController.Play("saku_01");
            st07up.starhousedoor.SetActive(!st07up.starhousedoor.activeSelf);
        }
    }

    public void OnUpStarDoor()
    {
        // Using Item_Cookie03 on the door consumes it, shows the star in both views and locks
        // input for IStarDoorOpen.
        if (item.item_state.Contains("Item_Cookie03_u"))
        {
            ItemUse("Item_Cookie03");
            st07.housestar.SetActive(true);
            st07up.doorstar.SetActive(true);
            st07up.doorstarup.SetActive(true);
            ui.tool.top.obj.SetActive(false);
            ui.tool.action.obj.SetActive(false);
            up_screen.allblocker.SetActive(true);

            StartCoroutine(IStarDoorOpen());
        }
    }

    /// <summary>
    /// Waits 0.8 s, steps back out of the star close-up, and 0.5 s later toggles the door. It then
    /// unlocks input and sets isstarset, so later taps just toggle the door.
    /// </summary>
    IEnumerator IStarDoorOpen()
    {
        yield return new WaitForSeconds(0.8f);
        UpscreenBack();
        yield return new WaitForSeconds(0.5f);
        AudioController.Play("saku_01");
        st07up.starhousedoor.SetActive(!st07up.starhousedoor.activeSelf);
        ui.tool.top.obj.SetActive(true);
        ui.tool.action.obj.SetActive(true);
        up_screen.allblocker.SetActive(false);

        isstarset = true;
    }

    public void OnStarInItem()
    {
        // The first tap yields the chocolate bag. Every later tap yields the decorator and
        // disables starindoor, which ends taps through that object.
        if (!ischocobagget)
        {
            ItemGet("Item_Choco_Bag01");
            st07up.chocobagafter.SetActive(true);
            ischocobagget = true;
            UpscreenShow("Item_Choco_Bag01", "upscreen");
            TextShow("アイテムゲット時St07", 12);
        }
        else
        {
            ItemGet("Item_Decorater");
            st07up.housedecoafter.SetActive(true);
            st07col.starindoor.SetActive(false);
            UpscreenShow("Item_Decorater", "upscreen");
            TextShow("アイテムゲット時St07", 10);
        }
    }

    /// <summary>
    /// Fills a bag from a bowl. The bowl has two servings: Item_Bowl_Choco_01 becomes _02, and _02
    /// is used up. num 1 turns bag 01 into 02; num 2 turns the already cut bag 04 into 03.
    /// </summary>
    public void OnUpItemChoCoBag(int num)
    {
        if (item.item_state.Contains("Item_Bowl_Choco_01_u"))
        {
            ItemUse("Item_Bowl_Choco_01");
            ItemGet("Item_Bowl_Choco_02");
            UpscreenClose(true);
            if (num == 1)
            {
                ItemUse("Item_Choco_Bag01");
                ItemGet("Item_Choco_Bag02");
                UpscreenShow("Item_Choco_Bag02", "upscreen");
            }
            else if (num == 2)
            {
                ItemUse("Item_Choco_Bag04");
                ItemGet("Item_Choco_Bag03");
                UpscreenShow("Item_Choco_Bag03", "upscreen");
            }
            TextShow("アイテムゲット時St07", 14);
        }
        else if (item.item_state.Contains("Item_Bowl_Choco_02_u"))
        {
            ItemUse("Item_Bowl_Choco_02");
            UpscreenClose(true);
            if (num == 1)
            {
                ItemUse("Item_Choco_Bag01");
                ItemGet("Item_Choco_Bag02");
                UpscreenShow("Item_Choco_Bag02", "upscreen");
            }
            else if (num == 2)
            {
                ItemUse("Item_Choco_Bag04");
                ItemGet("Item_Choco_Bag03");
                UpscreenShow("Item_Choco_Bag03", "upscreen");
            }
            TextShow("アイテムゲット時St07", 14);
        }
    }

    /// <summary>
    /// num chooses which bag close-up opens; other values do nothing.
    /// </summary>
    public void OnUpItemChocoBagRedLine(int num)
    {
        if (num == 1)
        { UpscreenShow("Up_ItemChocoBag01", "upscreen", true); }
        else if (num == 2)
        { UpscreenShow("Up_ItemChocoBag02", "upscreen", true); }
    }

    /// <summary>
    /// Cutting a red line consumes the scissors. num 1 cuts bag 01 and num 2 cuts bag 02, and the
    /// item swap waits for IBagCutGet.
    /// </summary>
    public void OnUpChocoBagRedLine(int num)
    {
        if (item.item_state.Contains("Item_Scissors_u"))
        {
            AudioController.Play("scissors01");
            ItemUse("Item_Scissors");
            if (num == 1)
            {
                st07up.bagcut01.SetActive(true);
                ui.tool.top.obj.SetActive(false);
                ui.tool.action.obj.SetActive(false);
                up_screen.allblocker.SetActive(true);
                StartCoroutine(IBagCutGet(num));

            }
            else if (num == 2)
            {
                st07up.bagcut02.SetActive(true);
                ui.tool.top.obj.SetActive(false);
                ui.tool.action.obj.SetActive(false);
                up_screen.allblocker.SetActive(true);
                StartCoroutine(IBagCutGet(num));
            }
        }
        else
        {
            TextShow("ステージ07セリフ", 6);
        }
    }

    /// <summary>
    /// After 0.8 s, unlocks input and swaps the bag: 01 becomes 04 and 02 becomes 03. Together with
    /// OnUpItemChoCoBag, cutting first or filling first both end at Item_Choco_Bag03.
    /// </summary>
    IEnumerator IBagCutGet(int num)
    {
        yield return new WaitForSeconds(0.8f);
        ui.tool.top.obj.SetActive(true);
        ui.tool.action.obj.SetActive(true);
        up_screen.allblocker.SetActive(false);
        if (num == 1)
        {
            ItemUse("Item_Choco_Bag01");
            ItemGet("Item_Choco_Bag04");
        }
        else if (num == 2)
        {
            ItemUse("Item_Choco_Bag02");
            ItemGet("Item_Choco_Bag03");
        }
        TextShow("アイテムゲット時St07", 16);
        BagCutUpChange(num);
    }

    /// <summary>
    /// Replaces the current close-up with the new bag's close-up.
    /// </summary>
    void BagCutUpChange(int num)
    {
        UpscreenClose(true);
        if (num == 1) { UpscreenShow("Item_Choco_Bag04", "upscreen"); }
        else if (num == 2) { UpscreenShow("Item_Choco_Bag03", "upscreen"); }
    }

    public void OnChocoPlate()
    {
        UpscreenShow("Up_ChocoSheet", "upscreen", true);
    }

    public void OnUpChocoPlate()
    {
        // The first successful use pours chocolate onto the sheet and spends one bowl serving, as
        // OnUpItemChoCoBag does. These checks test the item names without the _u suffix. After
        // pouring, placing the decorator here turns on the drag tracking in StageUpdate.
        if (!issheetchoco)
        {
            if (item.item_state.Contains("Item_Bowl_Choco_01"))
            {
                ItemUse("Item_Bowl_Choco_01");
                ItemGet("Item_Bowl_Choco_02", true, false);
                issheetchoco = true;
                st07up.chocoobj.SetActive(true);
                st07up.chococutobj.SetActive(true);
            }
            else if (item.item_state.Contains("Item_Bowl_Choco_02"))
            {
                ItemUse("Item_Bowl_Choco_02");
                issheetchoco = true;
                st07up.chocoobj.SetActive(true);
                st07up.chococutobj.SetActive(true);
            }
        }
        else
        {
            if (item.item_state.Contains("Item_Decorater_u"))
            {
                ItemUse("Item_Decorater");
                st07up.decoobj.SetActive(true);
                // chocosheet is hidden once the decorator is down.
                st07col.chocosheet.SetActive(false);
                isdecoon = true;
            }
        }
    }

    /// <summary>
    /// Collects the finished chocolate and clears the three marks and chocoafter that StageUpdate
    /// showed.
    /// </summary>
    public void OnUpChocoAfter()
    {
        ItemGet("Item_Choco");
        st07up.decok01.SetActive(false);
        st07up.decok02.SetActive(false);
        st07up.decok03.SetActive(false);
        st07col.chocoafter.SetActive(false);
        UpscreenShow("Item_Choco", "upscreen");
        TextShow("アイテムゲット時St07", 18);

    }

    /// <summary>
    /// Places the chocolate when it is in _u state. Otherwise, if no text has been entered and the
    /// cut, filled bag is in _u state, it opens the text panel behind the blocker.
    /// </summary>
    public void OnUpCookDish()
    {
        if (item.item_state.Contains("Item_Choco_u"))
        {
            ItemUse("Item_Choco");
            st07.dishchoco.SetActive(true);
            st07up.counterchoco.SetActive(true);
            st07up.cookdishobj.SetActive(true);
            isdishchoco = true;

            // The text is already in, so this completes the dish and starts the ending.
            if (isinput)
            {
                ui.tool.top.obj.SetActive(false);
                ui.tool.action.obj.SetActive(false);
                up_screen.allblocker.SetActive(true);

                StartCoroutine(ICookOk());
            }
        }
        else
        {
            if (!isinput && item.item_state.Contains("Item_Choco_Bag03_u"))
            {
                up_screen.allblocker.SetActive(true);
                uidishinput.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Accepting the text spends the bag and shows the writing in every view. If the chocolate is
    /// already on the dish the ending runs; otherwise a hint line plays.
    /// </summary>
    public void KeyInputOk()
    {
        ItemUse("Item_Choco_Bag03");
        st07.dishtext.SetActive(true);
        st07up.cooktext.SetActive(true);
        st07up.countertext.SetActive(true);
        up_screen.allblocker.SetActive(false);
        uidishinput.SetActive(false);

        isinput = true;
        if (isdishchoco)
        {
            ui.tool.top.obj.SetActive(false);
            ui.tool.action.obj.SetActive(false);
            // The blocker was lowered just above and is raised again to lock input for ICookOk.
            up_screen.allblocker.SetActive(true);

            StartCoroutine(ICookOk());
        }
        else
        {
            TextShow("ステージ07セリフ", 14);
        }
    }

    /// <summary>
    /// Rejected text closes the panel without spending anything, so the dish can be tapped again.
    /// </summary>
    public void KeyInputNg()
    {
        up_screen.allblocker.SetActive(false);
        uidishinput.SetActive(false);
        TextShow("ステージ07セリフ", 12);
    }

    /// <summary>
    /// Ending sequence of about 3.6 s. After 0.8 s the cook close-up opens, 0.8 s later the laugh
    /// shows, and 0.8 s after that the good reactions show in every view. At 1.2 s more, input
    /// returns and the exit key is granted.
    /// </summary>
    IEnumerator ICookOk()
    {
        yield return new WaitForSeconds(0.8f);
        TextClose();
        UpscreenShow("Up_CookFace", "upscreen", true);
        ui.tool.action.obj.SetActive(false);
        yield return new WaitForSeconds(0.8f);

        st07up.cookuplaugh.SetActive(true);
        yield return new WaitForSeconds(0.8f);
        st07up.cookupgood.SetActive(true);
        st07.cookgood.SetActive(true);
        st07up.cookgood.SetActive(true);
        st07up.countergood.SetActive(true);

        yield return new WaitForSeconds(1.2f);
        ui.tool.top.obj.SetActive(true);
        ui.tool.action.obj.SetActive(true);
        up_screen.allblocker.SetActive(false);

        ItemGet("Item_Exit_Key");
        KeyUpChange();

        TextShow("アイテムゲット時St07", 20);
    }
    void KeyUpChange()
    {
        UpscreenClose(true);
        UpscreenShow("Item_Exit_Key", "upscreen");
    }

    /// <summary>
    /// Serializable groups let the inspector fill the stage's objects by view. The handlers above
    /// switch these objects on and off.
    /// </summary>
    [System.Serializable]
    public class St07Obj
    {
        public GameObject itemscissors;
        public GameObject itemcookie;
        public GameObject itembowl;
        public GameObject dishchoco;
        public GameObject dishtext;
        public GameObject cookgood;
        public GameObject housestar;
        public GameObject kitstar;
    }

    [System.Serializable]
    public class St07UpObj
    {
        public GameObject itemscissors;
        public GameObject itemstar;
        public GameObject starshape;
        public GameObject itemcookie;
        public GameObject starhousedoor;
        public GameObject doorstarup;
        public GameObject doorstar;
        public GameObject chocoobj;
        public GameObject decoobj;
        public GameObject decomask;
        public GameObject decok01;
        public GameObject decok02;
        public GameObject decok03;
        public GameObject itembowl;
        public GameObject dishchoco;
        public GameObject dishtext;
        public GameObject cookuplaugh;
        public GameObject cookgood;
        public GameObject cookupgood;
        public GameObject itemcookiehot;
        public GameObject chocobagafter;
        public GameObject housedecoafter;
        public GameObject chococutobj;
        public GameObject bagcut01;
        public GameObject bagcut02;
        public GameObject cookdishobj;
        public GameObject cooktext;
        public GameObject staruseafter;
        public GameObject counterchoco;
        public GameObject countertext;
        public GameObject countergood;
    }

    /// <summary>
    /// starindoor goes off once the decorator is taken, chocosheet goes off once the decorator is
    /// placed, and chocoafter stays on while the finished chocolate waits to be collected.
    /// </summary>
    [System.Serializable]
    public class St07ColObj
    {
        public GameObject stovecookie;
        public GameObject starindoor;
        public GameObject chocosheet;
        public GameObject chocoafter;
    }

    [System.Serializable]
    public class St07TweenObj
    {
        /// <summary>
        /// Played forward when baking starts and reversed when the cookie is done.
        /// </summary>
        public TweenAlpha stoveon;
    }

}
