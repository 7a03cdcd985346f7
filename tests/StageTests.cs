using UnityEngine;
using Xunit;

/// <summary>Each stage from its scene's load to the exit key, then through the clear to the next.</summary>
public class StageTests
{
    const string tap = "BtnManager.BtnTap";
    const string back = "BtnManager.BtnBack";

    static void MenuAndFirstLine()
    {
        Play.Do("BtnManager.StMenuClose", tap, back);
    }

    static void KeyToNextStage(int stage)
    {
        Assert.Contains("Item_Exit_Key", Play.Items());
        Play.Do(tap, back, "select Item_Exit_Key", "GameManager.OnUpExitDoor", "BtnManager.BtnClear", "wait 2.1", "BtnManager.BtnNext", "wait 1.1");
        Assert.Equal("Stage0" + (stage + 1), Engine.scene_name);
    }

    [Fact]
    public void Stage00_move_tool_and_keyboard_duck()
    {
        Play.Load("Stage00");
        Assert.True(Play.Shown("tool_move"));
        Play.Do("Gimmic_Keyboard.TextInput wrong", "Gimmic_Keyboard.TextCheck");
        Assert.Equal(string.Empty, Engine.Find<Gimmic_Keyboard>().input.value);
        Play.Do("Gimmic_Keyboard.TextInput " + Scenes.keyboard_answer, "Gimmic_Keyboard.TextCheck");
        Assert.Equal(new[] { "duck" }, Play.Items());
        Assert.True(Play.Shown("duck"));
    }

    [Fact]
    public void Stage01_opening_fridge_salad_to_the_key()
    {
        var game = Play.Load("Stage01");
        Assert.Contains("label label: オープニングセリフ 0", Play.trace);
        Play.Do(tap, back, "Name_KeyBoard.TextInput Taro", "Name_KeyBoard.TextCheck");
        Assert.Equal("Taro", PlayerPrefs.GetString("キャラ名"));
        Play.Do(tap, back, "wait 1.3");
        Assert.True(Play.Shown("Up_OpLetter"));
        Play.Do(Play.Repeat(6, "Manager01.OnOpText"));
        Play.Do("wait 1.3", tap, back, "wait 1.1");
        Assert.True(Play.Shown("stmenu0"));
        MenuAndFirstLine();
        Assert.False(game.btn.top_limiter);

        Play.Do("Manager01.OnItemMemo", tap, "Manager01.OnUpItemMemo", back);
        Assert.Equal(new[] { "Item_memo_02" }, Play.Items());

        // A wrong code shows the error and clears the presses; the right one opens on back.
        var wrong = Play.Do("Manager01.OnUpLock", "InputSt01.OnBtn 0", "InputSt01.OnOkBtn", "wait 0.1");
        Assert.Contains("show errorobj", wrong);
        Assert.Contains("label label: 共通セリフ 6", wrong);
        Play.Do("wait 1", tap);
        foreach (var press in new[] { 1, 0, 1, 1, 0, 1 }) { Play.Do("InputSt01.OnBtn " + press, "wait 0.1"); }
        Assert.Contains("label label: 共通セリフ 4", Play.Do("InputSt01.OnOkBtn", "wait 2.5"));
        Play.Do(tap, back);
        Assert.True(Play.Get<GameObject>(game, "st01up.reflockafter").activeSelf);

        Play.Do("Manager01.OnItemTray", tap, back, "Manager01.OnCookDoll", "Manager01.OnItemDish", tap, back, back);
        Play.Do("select Item_Salad_01", "Manager01.OnUpCockMan");
        Assert.Contains("label label: ステージ01セリフ 0", Play.trace);
        Play.Do("select Item_Salad_01", "select Item_Tray", "Manager01.OnUpItemDish_Salad", tap, back);
        Assert.Equal(new[] { "Item_memo_02", "Item_Salad_02" }, Play.Items());
        Play.Do("select Item_Salad_02", "Manager01.OnUpCockMan", "wait 3.7");
        KeyToNextStage(1);
    }

    [Fact]
    public void Stage02_dial_lock_soups_to_the_key()
    {
        var game = Play.Load("Stage02");
        MenuAndFirstLine();
        Play.Do("Manager02.OnUpRightRefrigerator");
        Play.Do(Play.Repeat(6, "InputSt02.OnBtn 0"));
        Play.Do("InputSt02.OnBtn 1", "InputSt02.OnBtn 1", "InputSt02.OnBtn 2", tap, back, "wait 0.6");
        Assert.True(Play.Get<GameObject>(game, "st02up.refriindoor").activeSelf);
        Play.Do("Manager02.OnUpRightRefrigerator", tap, back, "Manager02.OnItemLadle", tap, back, "Manager02.OnItemDish", tap, back);

        Play.Do("select Item_St02_Dish", "Manager02.OnUpCam04TableMat");
        Assert.True(Play.Get<GameObject>(game, "st02up.tabledish").activeSelf);
        Play.Do("Manager02.OnUpCam04TableMat", tap, back);
        Assert.Contains("Item_St02_Dish", Play.Items());

        Play.Do("Manager02.OnStoveSt02", "Manager02.OnStoveNabe", "select Item_St02_Ladle", "Manager02.OnStoveNabe",
            "select Item_St02_Dish", "Manager02.OnStoveNabe", tap, back, back);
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
        Play.Do("Manager03.OnItemBook", "select Item_Mannerbook01", "select Item_Mannerbook01", "Manager03.OnUpItemBook", "Manager03.OnItemRecipe", back);
        Assert.Equal(new[] { "Item_Mannerbook02", "Item_recipe" }, Play.Items());
        Play.Do("Manager03.OnUpKitchenShelfDoor");
        Play.Do(Play.Repeat(8, "InputSt03.OnBtn 0", "wait 0.1"));
        Play.Do(Play.Repeat(9, "InputSt03.OnBtn 2", "wait 0.1"));
        Play.Do(tap, back, "wait 0.6");
        Assert.True(Play.Get<GameObject>(game, "st03up.shelfopen").activeSelf);

        Play.Do("Manager03.OnItemSouceBowlB", tap, back, "Manager03.OnItemWhisk", tap, back, "Manager03.OnItemSouceBowlA", tap, back);
        Assert.Contains("Item_Bowl_A_whisk", Play.Items());
        Play.Do("Manager03.OnItemSorbet", tap, back, "select Item_Sorbet_01", "Manager03.OnUpRefCase");
        Assert.Equal("Item_St03_Sorbet_02_u", game.item.item_state);

        Play.Do("Manager03.OnUpItemBowlA", "select Item_Bowl_B", "Manager03.OnBowlIn", "wait 2.1", "Manager03.OnBowlIn");
        Play.Do(Play.Repeat(2, "BowlShake.OnTriggerExit Col01", "BowlShake.OnTriggerExit Col02", "BowlShake.OnTriggerExit Col03", "BowlShake.OnTriggerExit Col04"));
        Assert.Equal(0.5f, Play.Get<GameObject>(game, "st03up.bowlkanse").GetComponent<TweenAlpha>().to);
        Play.Do("wait 1", "Manager03.OnBowlIn", "wait 2.1", "Manager03.OnBowlIn");
        Play.Do(Play.Repeat(4, "BowlShake.OnTriggerExit Col05", "BowlShake.OnTriggerExit Col06"));
        Play.Do("wait 0.6", tap, back);
        Assert.Equal(new[] { "Item_Mannerbook02", "Item_recipe", "Item_St03_Sorbet_02", "Item_Bowl_C" }, Play.Items());

        Play.Do("select Item_recipe", "Manager03.OnUpCookDishObj", tap);
        Assert.Contains("label label: ステージ03セリフ 3", Play.trace);
        Play.Do("select Item_Bowl_C", "Manager03.OnUpCookDishObj", "wait 3");
        KeyToNextStage(3);
    }
}
