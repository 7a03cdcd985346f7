/*
 * Plays the stage scenes through the BtnManager buttons and GameManager calls. Play.Load opens a
 * stage, Play.Do runs named commands and waits and returns the trace lines they produced, and
 * Play.Shown tells whether an object is visible. Steps within a test build on each other, such as
 * a held key or an open view.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The BtnManager buttons and the GameManager parts behind them.</summary>
public class ControlTests
{
    [Fact]
    public void Clear_needs_the_exit_key_and_the_joint_panel_moves_scenes()
    {
        var game = Play.Load("Stage02");
        Play.Do("GameManager.OnUpExitDoor");
        Assert.Contains("label label: 共通セリフ 0", Play.trace);
        Assert.False(Play.Shown("clear"));

        game.ItemGet("Item_Exit_Key", true, false);
        Play.Do("GameManager.OnUpExitDoor");
        Assert.True(Play.Shown("clear"));
        Assert.Empty(Play.Items());

        // A second BtnClear while the fade runs does nothing; the joint panel frees the lock.
        var fade = Play.Do("BtnManager.BtnClear", "BtnManager.BtnClear");
        Assert.Single(fade, "tween fade_panel forward");
        Play.Do("wait 2.1");
        Assert.True(Play.Shown("joint"));
        // After the 2.1 s wait, the joint panel is up and system_limiter is false again, so the
        // buttons below respond.
        Assert.False(game.btn.system_limiter);

        // A 1.1 s wait follows each scene button before the scene name is checked; BtnNext from
        // Stage02 also sets stage_num to 3.
        Play.Do("BtnManager.BtnRetry", "wait 1.1");
        Assert.Equal("Stage02", Engine.scene_name);
        Play.Do("BtnManager.BtnNext", "wait 1.1");
        Assert.Equal("Stage03", Engine.scene_name);
        Assert.Equal(3, GameEngine.stage_num);
        Play.Do("BtnManager.BtnSelect", "wait 1.1");
        Assert.Equal("Select", Engine.scene_name);
        Play.Load("Stage01");
        Play.Do("BtnManager.BtnTitle", "wait 1.1");
        Assert.Equal("Title", Engine.scene_name);
    }

    [Fact]
    public void Moving_wraps_round_each_room_center_leads_back_and_a_press_within_the_lock_drops()
    {
        Play.Load("Stage00");
        // Left from the center wraps to views5, and two right presses from there land on views1.
        Assert.Contains("sound move02", Play.Do("BtnManager.BtnMoveLeft"));
        Assert.True(Play.Shown("views5"));
        Play.Do("BtnManager.BtnMoveRight", "BtnManager.BtnMoveRight");
        Assert.True(Play.Shown("views1"));
        Play.Do("BtnManager.BtnMoveCenter");
        Assert.True(Play.Shown("views0"));

        var btn = Engine.Find<BtnManager>();
        // These direct calls have no wait between them, so the second press falls inside the lock
        // and is dropped, and the view moves only once.
        btn.BtnMoveRight();
        btn.BtnMoveRight();
        Assert.True(Play.Shown("views1"));

        Play.Do("GameManager.OnScr06Move");
        Assert.True(Play.Shown("views6"));
        // Four right presses in the views6 room come back to views6, and one left press goes to
        // views9.
        Play.Do(Play.Repeat(4, "BtnManager.BtnMoveRight"));
        Assert.True(Play.Shown("views6"));
        Play.Do("BtnManager.BtnMoveLeft");
        Assert.True(Play.Shown("views9"));
        Play.Do("BtnManager.BtnMoveCenter");
        Assert.True(Play.Shown("views0"));
        Assert.False(Play.Shown("views9"));
    }

    /// <summary>
    /// Records each LocationEvent number in place of Manager00's own handling.
    /// </summary>
    class ViewProbe : Manager00
    {
        public List<int> events = new List<int>();
        public override void LocationEvent(int screen_num) { events.Add(screen_num); }
    }

    [Fact]
    public void Each_move_calls_LocationEvent_with_the_view_number()
    {
        // Every scene name now builds just the probe and a BtnManager, so the moves run with no
        // stage content.
        Engine.scene_builder = name => { Engine.Build(typeof(ViewProbe), typeof(BtnManager)); return true; };
        Engine.LoadScene("probe");
        Engine.Run(0.1);
        Play.Do("BtnManager.BtnMoveLeft", "BtnManager.BtnMoveCenter", "GameManager.OnScr06Move", "BtnManager.BtnMoveRight", "BtnManager.BtnMoveCenter");
        Assert.Equal(new[] { 6, 1, 7, 8, 1 }, Engine.Find<ViewProbe>().events);
    }

    [Fact]
    public void Back_returns_through_the_steps_but_never_to_a_passing_view()
    {
        var game = Play.Load("Stage00");
        game.UpscreenShow("A", "upscreen", true);
        game.UpscreenShow("B", "upscreen", true);
        // Shown without the flag, P is a passing view that Back skips.
        game.UpscreenShow("P", "upscreen");
        game.UpscreenShow("C", "upscreen", true);
        // tool_move stays hidden while any view is open and comes back when the last one closes.
        Assert.False(Play.Shown("tool_move"));
        game.UpscreenBack();
        Assert.True(Play.Shown("B"));
        Assert.False(Play.Shown("P"));
        game.UpscreenBack();
        Assert.True(Play.Shown("A"));
        game.UpscreenBack();
        Assert.False(Play.Shown("A"));
        Assert.True(Play.Shown("tool_move"));

        game.UpscreenShow("A", "upscreen", true);
        game.UpscreenShow("B", "upscreen", true);
        // UpscreenClose(false) closes only the top view and leaves A; with no argument, every open
        // view closes.
        game.UpscreenClose(false);
        Assert.True(Play.Shown("A"));
        game.UpscreenShow("B", "upscreen", true);
        game.UpscreenClose();
        Assert.False(Play.Shown("A") || Play.Shown("B"));
    }

    [Fact]
    public void Tap_ends_the_text_back_closes_the_view_and_the_log_keeps_the_lines()
    {
        Play.Load("Stage02");
        Play.Do("BtnManager.StMenuClose");
        Assert.True(Play.Shown("window"));
        Play.Do("BtnManager.BtnTap");
        // The tap ends the opening text that StMenuClose brought up.
        Assert.False(Play.Shown("window"));

        Play.Do("GameManager.TextShow 共通セリフ", "BtnManager.BtnClose");
        Assert.False(Play.Shown("window"));
        // BtnClose hides only the text window; the Up_Text view stays until BtnBack.
        Assert.True(Play.Shown("Up_Text"));
        Play.Do("BtnManager.BtnBack");
        Assert.False(Play.Shown("Up_Text"));

        // The backlog joins the earlier lines with a newline, oldest first.
        Assert.Contains("label backlog_label: ステージ02セリフ 0\n共通セリフ 0", Play.Do("BtnManager.BtnBackLogShow"));
        Assert.True(Play.Shown("backlog"));
        Play.Do("BtnManager.BtnBackLogClose");
        Assert.False(Play.Shown("backlog"));
    }

    [Fact]
    public void Item_boxes_select_open_the_view_and_ignore_empty_boxes_and_locks()
    {
        var game = Play.Load("Stage00");
        game.ItemGet("Item_A");
        game.ItemGet("Item_B");
        Play.Do("BtnManager.BtnItemSelect boxes1");
        Assert.Equal("Item_B_u", game.item.item_state);
        // A second press on the selected box opens its view; box0 then selects Item_A.
        Play.Do("BtnManager.BtnItemSelect boxes1", "BtnManager.BtnItemSelect boxes0");
        Assert.True(Play.Shown("Item_B"));
        Assert.Equal("Item_A_u", game.item.item_state);
        Play.Do("BtnManager.BtnItemSelect boxes5");
        Assert.Equal("Item_A_u", game.item.item_state);

        game.btn.item_limiter = true;
        Play.Do("BtnManager.BtnItemSelect boxes1");
        Assert.Equal("Item_A_u", game.item.item_state);

        game.ItemUse("Item_A");
        Assert.Equal(string.Empty, game.item.item_state);
        // Using Item_A clears the selection and moves Item_B up into the first box, which leaves
        // the second box empty.
        Assert.Equal("Item/Item_B", game.item.boxes[0].sprite.name);
        Assert.Null(game.item.boxes[1].sprite);
    }

    [Fact]
    public void Menus_hint_page_for_the_stage_and_more_apps()
    {
        Play.Load("Stage03");
        Play.Do("BtnManager.BtnMenuShow");
        Assert.True(Play.Shown("menu"));
        Play.Do("BtnManager.BtnMenuClose");
        Assert.False(Play.Shown("menu"));

        var hint = Play.Do("BtnManager.BtnHintMenuShow");
        var web = Engine.Find<WebViewObject>();
        // The hint page URL carries the loaded stage's number; the rectangle ad hides while the
        // page shows and comes back on close.
        Assert.Equal(ServerExamination.BaseURL + "hint.php?os=android&stage=3&adenable=adon", web.url);
        Assert.True(web.visibility && Play.Shown("hintmenu"));
        Assert.Contains("ad レクタングル hidden", hint);
        Assert.Contains("ad レクタングル shown", Play.Do("BtnManager.BtnHintMenuClose"));
        Assert.False(web.visibility || Play.Shown("hintmenu"));

        // Opening the menu again does not reload the page; only HintWebView.Reload does.
        Assert.DoesNotContain(Play.Do("BtnManager.BtnHintMenuShow"), l => l.StartsWith("web page"));
        Assert.Contains(Play.Do("HintWebView.Reload 3"), l => l.StartsWith("web page"));
        Assert.Contains("ad interstitial shown", Play.Do("BtnManager.BtnMoreApp"));
    }
}
