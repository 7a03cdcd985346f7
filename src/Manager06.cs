/*
 * Drives the stage's puzzle logic on top of GameManager. Tap handlers collect items, combine them
 * on the up screen and advance a chain that ends in Item_Exit_Key. Items flow from the plant to
 * Spoon_00, then Spoon_02, then via the caviar to Spoon_01, which turns the dish's Cheese_03 into
 * Cheese_02 for the cook dish. The knife cuts Cheese_01, which merges with the napkin. The
 * KitShelf and Ref locks share one pattern: a success callback raises a counter to 1, the next
 * back press raises it to 2 and starts a coroutine that opens the target and sets the matching
 * flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Manager06 : GameManager
{
    [Header("St06変数")]
    [SerializeField] St06Obj st06;
    [SerializeField] St06UpObj st06up;
    [SerializeField] St06ColObj st06col;
    [SerializeField] St06TweenObj st06tween;

    public KitShelfInputSt06 kitinput;

    /// <summary>
    /// Each counter goes from 0 to 1 when its lock's input succeeds and from 1 to 2 on the next
    /// back press. Because the back-press checks test for exactly 1, each unlock coroutine starts
    /// only once.
    /// </summary>
    int kitcnt;
    int refcnt;

    /// <summary>
    /// Set by the unlock coroutine. From then on, the matching tap goes straight to the opened
    /// target instead of the input up screen.
    /// </summary>
    bool iskitinput;
    bool isrefinput;
    bool isnapget;
    /// <summary>
    /// True while the caviar up screen shows caviarobj02, false while it shows caviarobj01.
    /// OnItemCaviar resets it to false.
    /// </summary>
    bool iscaviarop;

    [System.Serializable]
    public class St06Obj
    {
        public GameObject itemknife;
        public GameObject napkinafter;
        public GameObject itemplant;
        public GameObject cookgood;
        public GameObject cookdish;
        public GameObject itemdish;
    }

    [System.Serializable]
    public class St06UpObj
    {
        public GameObject itemknife;
        public GameObject napkinafter;
        public GameObject cheesecut;

        public GameObject itemrecipe;

        public GameObject refrightindoor;
        public GameObject refcaviarafter;
        public GameObject refincaviarafter;

        public GameObject itemplant;

        public GameObject cookdish;

        public GameObject cookuplaugh;
        public GameObject cookgood;
        public GameObject cookupgood;
        public GameObject itemdish;
        public GameObject cam02dish;

        public GameObject caviarobj01;
        public GameObject caviarobj02;
    }

    [System.Serializable]
    public class St06ColObj
    {
        public GameObject itemcaviar;
    }

    [System.Serializable]
    public class St06TweenObj
    {
    }

    protected override IEnumerator Start()
    {
        yield return StartCoroutine(base.Start());

        ui.tool.action.obj.SetActive(true);

        // The blocker and full-course screen appear after a short wait. The stage menu opens one
        // second later, and stfullblocker is only switched off at that point.
        yield return new WaitForSeconds(0.01f);
        screen.blocker.SetActive(true);
        ui.stfullcourse.SetActive(true);

        AudioController.PlayMusic("BGM");

        yield return new WaitForSeconds(1);


        // stmenu is indexed from zero, so stage_num 1 selects its first entry.
        ui.stmenu[GameEngine.stage_num - 1].SetActive(true);
        ui.stfullblocker.SetActive(false);
    }

    public override void StartMenuClose()
    {
        base.StartMenuClose();
        UpscreenShow("Up_Text", "upscreen", false);
        TextShow("ステージ06セリフ");
    }

    protected override void StageUpdate()
    {

    }

    protected override void Gimmic(Transform obj3d = null, Transform obj2d = null)
    {
        base.Gimmic(obj3d, obj2d);

        string tapobj = string.Empty;
        string tapgimmic = string.Empty;

        if (obj3d != null)
        {
            tapobj = obj3d.name;
        }

        if (obj2d != null)
        {
            tapgimmic = obj2d.name;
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

        // Runs after the base back handling, so the unlock sequence plays once the input up screen
        // has been left. The two checks are independent of each other.
        if (kitcnt == 1)
        {
            kitcnt += 1;
            ui.tool.top.obj.SetActive(false);
            ui.tool.action.obj.SetActive(false);
            up_screen.allblocker.SetActive(true);
            StartCoroutine(IKitAfter());
        }

        if (refcnt == 1)
        {
            refcnt += 1;
            ui.tool.top.obj.SetActive(false);
            ui.tool.action.obj.SetActive(false);
            up_screen.allblocker.SetActive(true);
            StartCoroutine(IRefRightInDoorAfter());
        }
    }

    public void OnItemKnife()
    {
        ItemGet("Item_Knife");
        st06.itemknife.SetActive(false);
        st06up.itemknife.SetActive(false);
        UpscreenShow("Item_Knife", "upscreen");
        TextShow("アイテムゲット時St06", 6);
    }

    public void OnItemNapkin()
    {
        // The napkin can be taken only once. Later taps show a dialogue line instead.
        if (!isnapget)
        {
            isnapget = true;
            ItemGet("Item_Napkin_01");
            st06.napkinafter.SetActive(true);
            st06up.napkinafter.SetActive(true);
            UpscreenShow("Item_Napkin_01", "upscreen");
            TextShow("アイテムゲット時St06", 10);
        }
        else
        {
            TextShow("ステージ06セリフ", 5);
        }
        
    }

    public void OnUpItemNapkin()
    {
        // Combines only when item_state holds Item_Cheese_01_u. OnUpItemCheese does the same merge
        // from the cheese side, so either order yields Item_Napkin_Cheese.
        if (item.item_state.Contains("Item_Cheese_01_u"))
        {
            ItemUse("Item_Napkin_01");
            ItemUse("Item_Cheese_01");
            ItemGet("Item_Napkin_Cheese");
            UpscreenClose();
            UpscreenShow("Item_Napkin_Cheese", "upscreen");
            TextShow("ステージ06セリフ",7);
        }
    }

    public void OnItemDish()
    {
        ItemGet("Item_Cheese_03");
        st06.itemdish.SetActive(false);
        st06up.itemdish.SetActive(false);
        UpscreenShow("Up_Cheese_02", "upscreen");
        TextShow("アイテムゲット時St06", 0);
    }

    public void OnUpItemDish()
    {
        // The spoon and Cheese_03 are consumed for Cheese_02, which is the only cheese
        // OnUpCookDish accepts to finish the stage.
        if (item.item_state.Contains("Item_Spoon_01_u"))
        {
            ItemUse("Item_Spoon_01");
            ItemUse("Item_Cheese_03");
            ItemGet("Item_Cheese_02");
            UpscreenClose();
            UpscreenShow("Item_Cheese_02", "upscreen");
            TextShow("アイテムゲット時St06", 18);
        }
    }

    public void OnCheese()
    {
        UpscreenShow("Up_Cheese", "upscreen",true);
    }

    public void OnUpCheese()
    {
        // The knife is consumed, and cheesecut stays active on the up screen afterwards.
        if (item.item_state.Contains("Item_Knife_u"))
        {
            AudioController.Play("cutting_cheese");
            ItemUse("Item_Knife");
            ItemGet("Item_Cheese_01",true,false);
            st06up.cheesecut.SetActive(true);
            UpscreenShow("Item_Cheese_01", "upscreen");
            TextShow("アイテムゲット時St06", 8);
        }
    }

    public void OnUpItemCheese()
    {
        if (item.item_state.Contains("Item_Napkin_01_u"))
        {
            ItemUse("Item_Napkin_01");
            ItemUse("Item_Cheese_01");
            ItemGet("Item_Napkin_Cheese");
            UpscreenClose();
            UpscreenShow("Item_Napkin_Cheese", "upscreen");
            TextShow("ステージ06セリフ",7);
        }
    }

    public void OnUpKitShelfSt06()
    {
        // Init clears any earlier presses before the keypad opens.
        if (!iskitinput)
        {
            kitinput.Init();
            UpscreenShow("Up_ShelfInput", "upscreen", true);
        }
        else
        {
            OnUpKitShelf();
        }
    }

    public void KitInputAfter()
    {
        TextShow("共通セリフ", 4);
        kitcnt += 1;
    }

    IEnumerator IKitAfter()
    {
        yield return new WaitForSeconds(0.5f);
        // OnUpKitShelf runs after the half-second delay. Setting iskitinput afterwards makes later
        // taps call it directly.
        OnUpKitShelf();
        iskitinput = true;
        ui.tool.top.obj.SetActive(true);
        ui.tool.action.obj.SetActive(true);
        up_screen.allblocker.SetActive(false);
    }

    public void OnItemRecipe()
    {
        ItemGet("Item_Recipe_ST06");
        st06up.itemrecipe.SetActive(false);
        UpscreenShow("Item_Recipe_ST06", "upscreen");
        TextShow("アイテムゲット時St06", 12);
    }

    public void OnUpRefRightOpenDoor()
    {
        if (!isrefinput)
        {
            UpscreenShow("Up_RefInput", "upscreen", true);
        }
        else
        {
            // Once unlocked, each tap flips the door between open and closed.
            AudioController.Play("Lid");
            //扉オープン
            st06up.refrightindoor.SetActive(!st06up.refrightindoor.activeSelf);
        }
    }

    public void RefInputAfter()
    {
        TextShow("共通セリフ", 4);
        refcnt += 1;
    }

    IEnumerator IRefRightInDoorAfter()
    {
        yield return new WaitForSeconds(0.5f);
        // Toggles rather than sets, so the door ends in the opposite of whatever state it had when
        // the lock was solved.
        st06up.refrightindoor.SetActive(!st06up.refrightindoor.activeSelf);
        isrefinput = true;
        ui.tool.top.obj.SetActive(true);
        ui.tool.action.obj.SetActive(true);
        up_screen.allblocker.SetActive(false);
    }

    public void OnItemCaviar()
    {
        // Every entry reopens the caviar view closed, with obj01 shown and obj02 hidden.
        iscaviarop = false;
        st06up.caviarobj01.SetActive(true);
        st06up.caviarobj02.SetActive(false);

        UpscreenShow("Up_Caviar_01", "upscreen", true);
        TextShow("アイテムゲット時St06",14);
    }

    public void OnUpItemCaviar()
    {
        // The first tap opens the view. A second tap with Item_Spoon_02_u trades Spoon_02 for
        // Spoon_01; without it the view closes again. After the trade the flag stays true, so the
        // next tap without the spoon closes the view.
        if (!iscaviarop)
        {
            iscaviarop = true;
            st06up.caviarobj01.SetActive(false);
            st06up.caviarobj02.SetActive(true);
        }
        else
        {
            if (item.item_state.Contains("Item_Spoon_02_u"))
            {
                ItemUse("Item_Spoon_02");
                ItemGet("Item_Spoon_01");
                UpscreenShow("Item_Spoon_01", "upscreen");
                TextShow("アイテムゲット時St06",16);
            }
            else
            {
                iscaviarop = false;
                st06up.caviarobj01.SetActive(true);
                st06up.caviarobj02.SetActive(false);
            }
        }
    }

    public void OnItemPlant()
    {
        ItemGet("Item_Spoon_00");
        st06.itemplant.SetActive(false);
        st06up.itemplant.SetActive(false);
        UpscreenShow("Item_Spoon_00", "upscreen");
        TextShow("アイテムゲット時St06",2);
    }

    public void OnUpItemPlant()
    {
        // There is no item check here: tapping always turns Spoon_00 into Spoon_02.
        ItemUse("Item_Spoon_00");
        ItemGet("Item_Spoon_02");
        UpscreenClose();
        UpscreenShow("Item_Spoon_02", "upscreen");
        TextShow("アイテムゲット時St06",4);
    }

    public void OnUpCookDish()
    {
        // Cheese_02 finishes the dish. Cheese_03 only triggers a hint line, and any other state
        // does nothing.
        if (item.item_state.Contains("Item_Cheese_02_u"))
        {
            ItemUse("Item_Cheese_02");
            st06.cookdish.SetActive(true);
            st06up.cam02dish.SetActive(true);
            st06up.cookdish.SetActive(true);
            ui.tool.top.obj.SetActive(false);
            ui.tool.action.obj.SetActive(false);
            up_screen.allblocker.SetActive(true);
            StartCoroutine(ICookOk());
        }
        else if (item.item_state.Contains("Item_Cheese_03_u"))
        {
            TextShow("ステージ06セリフ", 3);
        }
    }

    /// <summary>
    /// Waits 0.8, 0.8, 0.8 and 1.2 s, so the exit key arrives 3.6 s after the cheese is used. The
    /// action bar is hidden again right after the face up screen opens.
    /// </summary>
    IEnumerator ICookOk()
    {
        yield return new WaitForSeconds(0.8f);
        TextClose();
        UpscreenShow("Up_CookFace", "upscreen", true);
        ui.tool.action.obj.SetActive(false);

        yield return new WaitForSeconds(0.8f);
        st06up.cookuplaugh.SetActive(true);

        yield return new WaitForSeconds(0.8f);
        st06up.cookupgood.SetActive(true);
        st06.cookgood.SetActive(true);
        st06up.cookgood.SetActive(true);

        yield return new WaitForSeconds(1.2f);
        ui.tool.top.obj.SetActive(true);
        ui.tool.action.obj.SetActive(true);
        up_screen.allblocker.SetActive(false);
        ItemGet("Item_Exit_Key");
        KeyUpChange();

        TextShow("アイテムゲット時St06", 20);
    }

    void KeyUpChange()
    {
        // Closes the current up screen first, so the key view replaces it.
        UpscreenClose();
        UpscreenShow("Item_Exit_Key", "upscreen");
    }
}
