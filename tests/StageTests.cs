/*
 * Plays every stage from its scene's load to the next scene, feeding command strings through Play,
 * which runs them on the host and gathers the trace lines they print. Each test is one long
 * ordered script: the state left by one step (inventory order, open views, gimmick counters) is
 * what the next step needs. Checks read the inventory, shown objects, private fields reached by a
 * dotted path, and dialogue labels in the trace. Two helpers share the common parts:
 * MenuAndFirstLine closes the stage menu, and KeyToNextStage takes the exit key through the clear
 * screen into the following scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Each stage from its scene's load to the exit key, then through the clear to the next.</summary>
public class StageTests
{
    /// <summary>
    /// Nearly every step that opens a message or a close-up is followed by tap and then back, so
    /// these two strings recur throughout.
    /// </summary>
    const string tap = "BtnManager.BtnTap";
    const string back = "BtnManager.BtnBack";

    /// <summary>
    /// Closes the stage menu, then sends one tap and one back. Stages 02 to 07 call it straight
    /// after Load; Stage01 calls it only after its opening has shown stmenu0.
    /// </summary>
    static void MenuAndFirstLine()
    {
        Play.Do("BtnManager.StMenuClose", tap, back);
    }

    /// <summary>
    /// Precondition: the exit key is already held. The waits of 2.1 and 1.1 let the clear screen
    /// and the scene change finish before the scene name is read. The expected name is built by
    /// concatenation, so stage 1 gives "Stage02" and stage 7 gives "Stage08".
    /// </summary>
    static void KeyToNextStage(int stage)
    {
        Assert.Contains("Item_Exit_Key", Play.Items());
        Play.Do(tap, back, "select Item_Exit_Key", "GameManager.OnUpExitDoor", "BtnManager.BtnClear", "wait 2.1", "BtnManager.BtnNext", "wait 1.1");
        Assert.Equal("Stage0" + (stage + 1), Engine.scene_name);
    }

    [Fact]
    public void Stage00_move_tool_and_keyboard_duck()
    {
        // Load also empties PlayerPrefs, so nothing saved by an earlier test carries into this
        // scene.
        Play.Load("Stage00");
        Assert.True(Play.Shown("tool_move"));
        Play.Do("Gimmic_Keyboard.TextInput wrong", "Gimmic_Keyboard.TextCheck");
        // A wrong answer leaves the input field empty after the check, with no item given.
        Assert.Equal(string.Empty, Engine.Find<Gimmic_Keyboard>().input.value);
        Play.Do("Gimmic_Keyboard.TextInput " + Scenes.keyboard_answer, "Gimmic_Keyboard.TextCheck");
        // The right answer leaves duck as the one and only inventory entry, and the duck object is
        // shown.
        Assert.Equal(new[] { "duck" }, Play.Items());
        Assert.True(Play.Shown("duck"));
    }

    [Fact]
    public void Stage01_opening_fridge_salad_to_the_key()
    {
        var game = Play.Load("Stage01");
        // The opening label is printed during the load itself, so it is looked for in the trace
        // taken by Load.
        Assert.Contains("label label: オープニングセリフ 0", Play.trace);
        Play.Do(tap, back, "Name_KeyBoard.TextInput Taro", "Name_KeyBoard.TextCheck");
        // The typed name is saved under this PlayerPrefs key, which Load cleared at the start of
        // the test.
        Assert.Equal("Taro", PlayerPrefs.GetString("キャラ名"));
        Play.Do(tap, back, "wait 1.3");
        Assert.True(Play.Shown("Up_OpLetter"));
        // The letter handler is called six times before the remaining waits and taps lead to the
        // stage menu.
        Play.Do(Play.Repeat(6, "Manager01.OnOpText"));
        Play.Do("wait 1.3", tap, back, "wait 1.1");
        Assert.True(Play.Shown("stmenu0"));
        MenuAndFirstLine();
        // Once the menu is closed, the field top_limiter must read false.
        Assert.False(game.btn.top_limiter);

        Play.Do("Manager01.OnItemMemo", tap, "Manager01.OnUpItemMemo", back);
        Assert.Equal(new[] { "Item_memo_02" }, Play.Items());

        // A wrong code shows the error and clears the presses; the right one opens on back.
        var wrong = Play.Do("Manager01.OnUpLock", "InputSt01.OnBtn 0", "InputSt01.OnOkBtn", "wait 0.1");
        // The wrong entry is a single press of 0 followed by OK; the error object and its line
        // show within 0.1 seconds.
        Assert.Contains("show errorobj", wrong);
        Assert.Contains("label label: 共通セリフ 6", wrong);
        Play.Do("wait 1", tap);
        // The right code is six presses, 1,0,1,1,0,1, each followed by 0.1 seconds. OK then prints
        // the success line within the 2.5 second wait.
        foreach (var press in new[] { 1, 0, 1, 1, 0, 1 }) { Play.Do("InputSt01.OnBtn " + press, "wait 0.1"); }
        Assert.Contains("label label: 共通セリフ 4", Play.Do("InputSt01.OnOkBtn", "wait 2.5"));
        Play.Do(tap, back);
        // reflockafter is a field of the object held in st01up and may be private, so it is read
        // through Play.Get.
        Assert.True(Play.Get<GameObject>(game, "st01up.reflockafter").activeSelf);

        Play.Do("Manager01.OnItemTray", tap, back, "Manager01.OnCookDoll", "Manager01.OnItemDish", tap, back, back);
        // A "select" command presses the box at the item's current index in the inventory, so
        // every earlier pickup or use changes which box is pressed. Handing the first salad to the
        // cook prints this stage line, and the test then selects Item_Salad_01 again.
        Play.Do("select Item_Salad_01", "Manager01.OnUpCockMan");
        Assert.Contains("label label: ステージ01セリフ 0", Play.trace);
        Play.Do("select Item_Salad_01", "select Item_Tray", "Manager01.OnUpItemDish_Salad", tap, back);
        // The salad, tray and dish combine into Item_Salad_02 while the memo stays first in the
        // list.
        Assert.Equal(new[] { "Item_memo_02", "Item_Salad_02" }, Play.Items());
        // The 3.7 second wait lets the dish scene finish before KeyToNextStage asserts that the
        // exit key is held.
        Play.Do("select Item_Salad_02", "Manager01.OnUpCockMan", "wait 3.7");
        KeyToNextStage(1);
    }

    [Fact]
    public void Stage02_dial_lock_soups_to_the_key()
    {
        var game = Play.Load("Stage02");
        MenuAndFirstLine();
        Play.Do("Manager02.OnUpRightRefrigerator");
        // The dial lock is opened by six presses of button 0, then 1, 1, 2; the tap, back and 0.6
        // second wait follow before the inner door is checked.
        Play.Do(Play.Repeat(6, "InputSt02.OnBtn 0"));
        Play.Do("InputSt02.OnBtn 1", "InputSt02.OnBtn 1", "InputSt02.OnBtn 2", tap, back, "wait 0.6");
        Assert.True(Play.Get<GameObject>(game, "st02up.refriindoor").activeSelf);
        Play.Do("Manager02.OnUpRightRefrigerator", tap, back, "Manager02.OnItemLadle", tap, back, "Manager02.OnItemDish", tap, back);

        Play.Do("select Item_St02_Dish", "Manager02.OnUpCam04TableMat");
        // Placing the dish on the table mat shows tabledish; the next tap on the mat takes it back
        // into the inventory.
        Assert.True(Play.Get<GameObject>(game, "st02up.tabledish").activeSelf);
        Play.Do("Manager02.OnUpCam04TableMat", tap, back);
        Assert.Contains("Item_St02_Dish", Play.Items());

        Play.Do("Manager02.OnStoveSt02", "Manager02.OnStoveNabe", "select Item_St02_Ladle", "Manager02.OnStoveNabe",
            "select Item_St02_Dish", "Manager02.OnStoveNabe", tap, back, back);
        // Offering the green soup prints this stage line, and that soup stays in the inventory
        // afterwards.
        Play.Do("select Item_St02_G_Soup", "Manager02.OnUpCookObj", tap);
        Assert.Contains("label label: ステージ02セリフ 5", Play.trace);
        Assert.Contains("Item_St02_G_Soup", Play.Items());
        Play.Do("select Item_St02_Y_Soup", "Manager02.OnUpCookObj", "wait 3");
        KeyToNextStage(2);
    }

    [Fact]
    public void Stage03_keypad_bowls_shake_to_the_key()
    {
        var game = Play.Load("Stage03");
        MenuAndFirstLine();
        // A tap on the book turns the cover into the page.
        var page = Play.Do("Manager03.OnItemBook", "select Item_Mannerbook01", "select Item_Mannerbook01", "Manager03.OnUpItemBook");
        // Only trace lines containing " book" are compared, and they must be exactly these two,
        // hide before show.
        Assert.Equal(new[] { "hide bookobj", "show bookpage1" }, page.Where(l => l.Contains(" book")));
        Play.Do("Manager03.OnItemRecipe", back);
        Assert.Equal(new[] { "Item_Mannerbook02", "Item_recipe" }, Play.Items());
        Play.Do("Manager03.OnUpKitchenShelfDoor");
        // The shelf keypad takes eight presses of button 0, then nine of button 2, each with 0.1
        // seconds between.
        Play.Do(Play.Repeat(8, "InputSt03.OnBtn 0", "wait 0.1"));
        Play.Do(Play.Repeat(9, "InputSt03.OnBtn 2", "wait 0.1"));
        Play.Do(tap, back, "wait 0.6");
        Assert.True(Play.Get<GameObject>(game, "st03up.shelfopen").activeSelf);

        Play.Do("Manager03.OnItemSouceBowlB", tap, back, "Manager03.OnItemWhisk", tap, back, "Manager03.OnItemSouceBowlA", tap, back);
        Assert.Contains("Item_Bowl_A_whisk", Play.Items());
        Play.Do("Manager03.OnItemSorbet", tap, back, "select Item_Sorbet_01", "Manager03.OnUpRefCase");
        // Using the first sorbet on the fridge case sets item_state to the "_u" form of the second
        // sorbet.
        Assert.Equal("Item_St03_Sorbet_02_u", game.item.item_state);

        Play.Do("Manager03.OnUpItemBowlA", "select Item_Bowl_B", "Manager03.OnBowlIn", "wait 2.1", "Manager03.OnBowlIn", "pointer 120 340 down");
        // The pointer press at 120, 340 moves the whisk object so that its x position equals the
        // pointer's x.
        Assert.Equal(120f, Play.Get<GameObject>(game, "st03up.whiskuse").transform.position.x);
        // Two rounds over the four colliders Col01 to Col04 set the alpha tween target of
        // bowlkanse to 0.5.
        Play.Do(Play.Repeat(2, "BowlShake.OnTriggerExit Col01", "BowlShake.OnTriggerExit Col02", "BowlShake.OnTriggerExit Col03", "BowlShake.OnTriggerExit Col04"));
        Assert.Equal(0.5f, Play.Get<GameObject>(game, "st03up.bowlkanse").GetComponent<TweenAlpha>().to);
        Play.Do("wait 1", "Manager03.OnBowlIn", "wait 2.1", "Manager03.OnBowlIn");
        // The second shake is four rounds over Col05 and Col06 only.
        Play.Do(Play.Repeat(4, "BowlShake.OnTriggerExit Col05", "BowlShake.OnTriggerExit Col06"));
        Play.Do("wait 0.6", tap, back);
        // The whole inventory is compared in order, so any extra, missing or reordered item fails
        // here.
        Assert.Equal(new[] { "Item_Mannerbook02", "Item_recipe", "Item_St03_Sorbet_02", "Item_Bowl_C" }, Play.Items());

        Play.Do("select Item_recipe", "Manager03.OnUpCookDishObj", tap);
        Assert.Contains("label label: ステージ03セリフ 3", Play.trace);
        Play.Do("select Item_Bowl_C", "Manager03.OnUpCookDishObj", "wait 3");
        KeyToNextStage(3);
    }

    [Fact]
    public void Stage04_register_fridge_door_ice_to_the_key()
    {
        var game = Play.Load("Stage04");
        MenuAndFirstLine();
        // Tapping the register before using either card prints this stage line.
        Play.Do("Manager04.OnItemCardDoll", back, "Manager04.OnItemCard", back, "Manager04.OnUpReziCode", tap);
        Assert.Contains("label label: ステージ04セリフ 3", Play.trace);
        Play.Do("select Item_Carddoll_01", "Manager04.OnUpReziCode", "wait 2", "select Item_Card", "Manager04.OnUpReziCode", "wait 3.5", tap, back);
        Assert.Equal(new[] { "Item_Receipt" }, Play.Items());

        Play.Do("Manager04.OnRefDoorLeftSt04");
        // The left fridge door takes three presses of button 0, five of button 1 and four of
        // button 2; both doors are open afterwards.
        Play.Do(Play.Repeat(3, "InputSt04.OnBtn 0", "wait 0.1"));
        Play.Do(Play.Repeat(5, "InputSt04.OnBtn 1", "wait 0.1"));
        Play.Do(Play.Repeat(4, "InputSt04.OnBtn 2", "wait 0.1"));
        Play.Do("wait 2", tap, back, "Manager04.OnRefDoorLeftSt04", "Manager04.OnRefDoorRightSt04");
        Assert.True(Play.Get<GameObject>(game, "common.refleft").activeSelf);
        Assert.True(Play.Get<GameObject>(game, "common.refright").activeSelf);

        Play.Do("Manager04.OnItemSorbetCold", back, "Manager04.OnItemRoomKey", back, "Manager04.OnScr06DoorSt04", "Manager04.OnUpRoomDoor", tap);
        // Using the room door without a key prints this common line.
        Assert.Contains("label label: 共通セリフ 0", Play.trace);
        Play.Do("select Item_Key", "Manager04.OnUpRoomDoor", "wait 2", tap, back);
        Assert.True(Play.Shown("views6"));

        // Selecting an item twice comes before each combination here, as in Stage03 and the stages
        // that follow.
        Play.Do("Manager04.OnItemCup", back, "select Item_ice_01", "select Item_ice_01", "select Item_Cold_Sorbet", "Manager04.OnUpItemCup", back);
        Play.Do("Manager04.OnSt04CookObj", "select Item_ice_02", "Manager04.OnUpSt04Cook", tap, back);
        Assert.Contains("label label: ステージ04セリフ 7", Play.trace);
        Play.Do("Manager04.OnUpMintObj", "Manager04.OnItemMint", tap, back, back);
        Play.Do("select Item_ice_02", "select Item_ice_02", "select Item_Mint", "Manager04.OnUpItemIce02", tap, back);
        Play.Do("Manager04.OnSt04CookObj", "select Item_ice_03", "Manager04.OnUpSt04Cook", "wait 3.7");
        KeyToNextStage(4);
    }

    [Fact]
    public void Stage05_sauce_door_pan_meat_to_the_key()
    {
        var game = Play.Load("Stage05");
        MenuAndFirstLine();
        Play.Do("Manager05.OnItemFlypan", back, "Manager05.OnItemBinocular", back);
        Play.Do("select Item_binocular_01", "select Item_binocular_01", "Manager05.OnUpItemBinocular", "Manager05.OnUpWindow");
        Assert.True(Play.Shown("Up_WindowBinocular"));
        Play.Do(back);

        // A wrong taste is miss 1, six wrong pours miss 2, each undone on back; then the right order.
        var miss1 = Play.Do("Manager05.OnKitchenSauce", "SauceSt05.OnSauceNum 0", "wait 2.1", "SauceSt05.OnTasteBtn", tap, back);
        // The wrong taste prints the first miss line.
        Assert.Contains("label label: ステージ05セリフ 9", miss1);
        Play.Do("Manager05.OnKitchenSauce");
        var miss2 = Play.Do(Play.Repeat(6, "SauceSt05.OnSauceNum 1", "wait 2.1"));
        // Six pours of sauce 1 in a row print the second miss line.
        Assert.Contains("label label: ステージ05セリフ 7", miss2);
        // Tap and back after the second miss print this line, and the sauce error object is hidden
        // again.
        Assert.Contains("label label: ステージ05セリフ 14", Play.Do(tap, back));
        Assert.False(Play.Get<GameObject>(game, "sauceinput.errorsauce").activeSelf);
        // A view left midway starts the count afresh; once made, the taste button makes no more.
        Play.Do("Manager05.OnKitchenSauce", "SauceSt05.OnSauceNum 2", "wait 2.1", "SauceSt05.OnSauceNum 2", "wait 2.1", back);
        // The view is reopened here, so the two pours made before leaving no longer count.
        Play.Do("Manager05.OnKitchenSauce");
        // The right order is 0,1,2,1,0,2, each pour followed by 2.1 seconds.
        foreach (var pour in new[] { 0, 1, 2, 1, 0, 2 }) { Play.Do("SauceSt05.OnSauceNum " + pour, "wait 2.1"); }
        Play.Do("wait 1", tap, back, "SauceSt05.OnTasteBtn", "wait 1.1");
        // Assert.Single with a value checks that exactly one entry equals Item_Sauce, so the taste
        // button after the finished sauce must not add a second one.
        Assert.Single(Play.Items(), "Item_Sauce");
        Assert.True(Play.Get<GameObject>(game, "st05col.itemkey").activeSelf);

        Play.Do("Manager05.OnItemRoomKey", back, "Manager05.OnScr06DoorSt05", "select Item_Key", "Manager05.OnUpRoomDoor", "wait 2");
        Assert.True(Play.Shown("views6"));
        // Center leads back to the first room, whose open door then leads in again.
        Play.Do("BtnManager.BtnMoveCenter", "BtnManager.BtnMoveLeft");
        Assert.True(Play.Shown("views5"));
        Play.Do("Manager05.OnScr06DoorSt05");
        Assert.True(Play.Shown("views6"));

        Play.Do("Manager05.OnCookFace", "Manager05.OnItemSponge", "wait 2.6", tap, back);
        // A first use of the sponge on the pan prints this line; the sponge then has to be wetted
        // at the sink before the pan becomes Item_FryPan_02.
        Play.Do("select Item_FryPan_01", "select Item_FryPan_01", "select Item_sponge_01", "Manager05.OnUpItemFlypan", tap, back);
        Assert.Contains("label label: ステージ05セリフ 5", Play.trace);
        Play.Do("Manager05.OnUpWaterSt05", "select Item_sponge_01", "Manager05.OnUpWaterSt05", tap, back);
        Play.Do("select Item_FryPan_01", "select Item_FryPan_01", "select Item_sponge_02", "Manager05.OnUpItemFlypan", tap, back);
        Assert.Contains("Item_FryPan_02", Play.Items());

        // The pan goes on the stove and the fire is switched on, and only then is the meat cooked,
        // which gives Item_Meet_02.
        Play.Do("Manager05.OnUpStoveFire", "select Item_FryPan_02", "Manager05.OnUpStoveConro", "Manager05.OnUpStoveFireSwitch", "wait 1");
        Play.Do("Manager05.OnItemMeet", tap, back, "select Item_Meet_01", "Manager05.OnUpStoveFire", "wait 2", tap, back);
        Assert.Contains("Item_Meet_02", Play.Items());
        Play.Do("Manager05.OnSt05CookObj", "select Item_Sauce", "Manager05.OnUpSt05Cook", "select Item_Meet_02", "Manager05.OnUpSt05Cook", "wait 3.7");
        KeyToNextStage(5);
    }

    [Fact]
    public void Stage06_cheese_shelf_fridge_caviar_to_the_key()
    {
        var game = Play.Load("Stage06");
        MenuAndFirstLine();
        Play.Do("Manager06.OnItemKnife", back, "Manager06.OnCheese", "select Item_Knife", "Manager06.OnUpCheese", tap, back, back);
        Play.Do("Manager06.OnItemNapkin", tap, "Manager06.OnItemNapkin", tap, back);
        Assert.Contains("label label: ステージ06セリフ 5", Play.trace);
        // Napkin and cheese combine into Item_Napkin_Cheese, which the next assert requires to be
        // the only item.
        Play.Do("select Item_Napkin_01", "select Item_Napkin_01", "select Item_Cheese_01", "Manager06.OnUpItemNapkin", tap, back);
        Assert.Equal(new[] { "Item_Napkin_Cheese" }, Play.Items());

        var wrong = Play.Do("Manager06.OnUpKitShelfSt06", "KitShelfInputSt06.OnBtn 1", "wait 0.1", "KitShelfInputSt06.OnOkBtn", "wait 0.1");
        Assert.Contains("show errorobj", wrong);
        Play.Do("wait 1", tap);
        // The shelf code is 0,1,3,2 with 0.1 seconds after each press, after a wrong single press
        // of 1 has shown the error.
        foreach (var press in new[] { 0, 1, 3, 2 }) { Play.Do("KitShelfInputSt06.OnBtn " + press, "wait 0.1"); }
        Play.Do("KitShelfInputSt06.OnOkBtn", "wait 0.1", tap, back, "wait 0.6");
        Assert.True(Play.Get<GameObject>(game, "common.kitshelf").activeSelf);
        Play.Do("Manager06.OnItemRecipe", tap, back);

        Play.Do("Manager06.OnUpRefRightOpenDoor");
        var code = new[] { 3, 2, 1, 5 };
        // Dial i is pressed code[i] times: dial 0 three times, dial 1 twice, dial 2 once, dial 3
        // five times, eleven presses in all.
        for (int dial = 0; dial < 4; dial++) { Play.Do(Play.Repeat(code[dial], "RefInputSt06.OnBtn " + dial, "wait 0.1")); }
        Play.Do(tap, back, "wait 0.6");
        Assert.True(Play.Get<GameObject>(game, "st06up.refrightindoor").activeSelf);

        Play.Do("Manager06.OnItemPlant", tap, "Manager06.OnUpItemPlant", tap, back);
        Play.Do("Manager06.OnItemCaviar", tap, "Manager06.OnUpItemCaviar", "select Item_Spoon_02", "Manager06.OnUpItemCaviar", tap, back);
        Play.Do("Manager06.OnItemDish", tap, "select Item_Spoon_01", "Manager06.OnUpItemDish", tap, back);
        Assert.Contains("Item_Cheese_02", Play.Items());
        Play.Do("select Item_Cheese_02", "Manager06.OnUpCookDish", "wait 3.7");
        KeyToNextStage(6);
    }

    [Fact]
    public void Stage07_cookie_star_door_chocolate_to_the_key()
    {
        var game = Play.Load("Stage07");
        MenuAndFirstLine();
        Play.Do("Manager07.OnItemScissors", back, "Manager07.OnItemBowl", back, "Manager07.OnItemStar", back, "Manager07.OnUpKitCookie", tap);
        // Tapping the cookie place before using the star shape prints this stage line.
        Assert.Contains("label label: ステージ07セリフ 4", Play.trace);
        Play.Do("select Item_Star_Shape", "Manager07.OnUpKitCookie", tap, back);
        Play.Do("Manager07.OnStoveSt07", "Manager07.OnUpStoveOpenSt07", "select Item_Cookie01", "Manager07.OnUpStoveOpenSt07", "wait 3.1");
        Play.Do("Manager07.OnUpStoveOpenSt07", "Manager07.OnUpStoveOpenSt07", tap, back, back);
        Play.Do("select Item_Cookie02", "select Item_Cookie02", "select Item_Bowl_Choco_01", "Manager07.OnUpItemCookie", back);
        Assert.Contains("Item_Cookie03", Play.Items());

        Play.Do("Manager07.OnHouseObjCam07", "Manager07.OnUpHouseDoor", "select Item_Cookie03", "Manager07.OnUpStarDoor", "wait 1.4");
        Assert.True(Play.Get<GameObject>(game, "st07up.starhousedoor").activeSelf);
        Play.Do("Manager07.OnStarInItem", tap, "Manager07.OnStarInItem", tap, back, back);
        Assert.Contains("Item_Decorater", Play.Items());

        // Here the manager method takes an argument, passed after a space like the gimmick inputs.
        Play.Do("select Item_Choco_Bag01", "select Item_Choco_Bag01", "select Item_Bowl_Choco_01", "Manager07.OnUpItemChoCoBag 1", tap, back);
        Play.Do("Manager07.OnUpItemChocoBagRedLine 2", "Manager07.OnUpChocoBagRedLine 2", tap);
        // Tapping the red line before using the scissors prints this stage line.
        Assert.Contains("label label: ステージ07セリフ 6", Play.trace);
        Play.Do("select Item_Scissors", "Manager07.OnUpChocoBagRedLine 2", "wait 0.9", tap, back);
        Assert.Contains("Item_Choco_Bag03", Play.Items());

        Play.Do("Manager07.OnChocoPlate", "select Item_Bowl_Choco_02", "Manager07.OnUpChocoPlate", "select Item_Decorater", "Manager07.OnUpChocoPlate");
        // Each piece shows when the drag reaches it, none before.
        Assert.DoesNotContain("show decok01", Play.trace);
        // Placing the decorator at 0 shows decok01 and no other piece.
        Assert.Equal(new[] { "show decok01" }, Play.Do("place decoobj 0").Where(l => l.Contains("decok")));
        Assert.Equal(new[] { "show decok02" }, Play.Do("place decoobj 1.5").Where(l => l.Contains("decok")));
        // The mask trails the decorator by 3.4 and never slides back when the drag goes back.
        Play.Do("place decoobj 0");
        // The mask was carried to 1.5 - 3.4 = -1.9 when the decorator reached 1.5; moving the
        // decorator back to 0 leaves the mask there. The check is to three decimal places.
        Assert.Equal(-1.9, Play.Get<GameObject>(game, "st07up.decomask").transform.localPosition.x, 3);
        Play.Do("place decoobj 3.5");
        // At 3.5 the decoration is finished and chocoafter is shown.
        Assert.True(Play.Get<GameObject>(game, "st07col.chocoafter").activeSelf);
        Play.Do("Manager07.OnUpChocoAfter", tap, back, back);

        Play.Do("select Item_Choco", "Manager07.OnUpCookDish", "select Item_Choco_Bag03", "Manager07.OnUpCookDish");
        // Both items on the dish bring up the dish input view.
        Assert.True(Play.Shown("uidishinput"));
        Play.Do("Gimmic_Keyboard_St07.TextInput wrong", "Gimmic_Keyboard_St07.TextCheck", tap);
        // A wrong answer prints this stage line; before the right answer, Item_Choco_Bag03 is
        // selected and the dish used again.
        Assert.Contains("label label: ステージ07セリフ 12", Play.trace);
        Play.Do("select Item_Choco_Bag03", "Manager07.OnUpCookDish", "Gimmic_Keyboard_St07.TextInput " + Scenes.st07_answer_a, "Gimmic_Keyboard_St07.TextCheck", "wait 3.7");
        KeyToNextStage(7);
    }
}
