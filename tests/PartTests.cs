/*
 * Plays the two endings, the result screen and single stage parts, mostly through Play.Do command
 * strings with waits between them. Each test then checks the trace, what is shown, the saved
 * PlayerPrefs values or the loaded scene. Play.Get reaches a named field of a component, so a test
 * can read or drive its parts directly. PlayerPrefs and GameEngine.stage_num are static, so some
 * tests set or clear the values they rely on.
 */
using UnityEngine;
using UnityEngine.Events;
using Xunit;

/// <summary>The endings, the result screen and the parts the stages use.</summary>
public class PartTests
{
    const string back = "BtnManager.BtnBack";

    [Fact]
    public void NormalEnd_back_walks_the_steps_to_the_frames_and_the_title()
    {
        Play.Load("NormalEnd");
        Play.Do(back, back, "wait 1.6", back, "wait 3.5");
        // The label reaches text 13 of the normal ending after this run of back taps and waits.
        Assert.Contains("label label: ノーマルエンドセリフ 13", Play.trace);
        Play.Do("NormalEndManager.OnBlackBackBtn", "wait 2.3", "NormalEndManager.OnBlackBackBtn", "wait 2.3", "NormalEndManager.OnBlackBackBtn", "wait 3.6");
        Assert.Contains("label label: ノーマルエンドセリフ 16", Play.trace);
        Play.Do(back, back, "wait 7", "NormalEndManager.OnBlackBackBtn", "wait 5.1");
        // After the black-back taps and two more back taps, neobj is shown; two taps on NormalEnd
        // then lead to Title.
        Assert.True(Play.Shown("neobj"));
        Play.Do("wait 5.3", "NormalEnd.OnTapBtn", "wait 4.1", "NormalEnd.OnTapBtn", "wait 4.1");
        Assert.Equal("Title", Engine.scene_name);
    }

    [Fact]
    public void NormalEnd_line_friends_opens_its_link()
    {
        Play.Load("NormalEnd");
        Assert.Contains("open http://line-friends.example/add", Play.Do("NormalEndManager.OnLineFriends"));
    }

    [Fact]
    public void TrueEnd_back_walks_the_steps_and_three_taps_load_the_result()
    {
        Play.Load("TrueEnd");
        Play.Do(back, back, "wait 1.1", back, "wait 1.1", back, "wait 6.1", back, "wait 1.1");
        // With their waits, the further back taps bring the true ending to text 36; one more tap
        // and a 13.1 s wait then show the result panel.
        Assert.Contains("label label: トゥルーエンドセリフ 36", Play.trace);
        Play.Do(back, "wait 13.1");
        Assert.True(Play.Shown("result"));
        Play.Do("wait 5.3", "TrueEnd.OnTapBtn", "wait 9.1", "TrueEnd.OnTapBtn", "wait 4.1", "TrueEnd.OnTapBtn", "wait 4.1");
        Assert.Equal("Result", Engine.scene_name);
    }

    [Fact]
    public void Result_shows_the_name_and_its_buttons_open_review_mail_and_scenes()
    {
        // PlayerPrefs lives in a static dictionary for the whole run, so values left by other
        // tests are cleared before the name is set.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetString("キャラ名", "Taro");
        // Result is started directly, and the trace from its start is taken to check the name
        // label and its first text.
        Host.Start("Result");
        var trace = Engine.TakeTrace();
        Assert.Contains("label name: Taro", trace);
        Assert.Contains("label label: リザルトセリフ 0", trace);
        Play.Do(back, "wait 4.7");
        Assert.False(Play.Shown("reblock"));
        Assert.True(Play.Shown("resultobj"));

        Play.Do("wait 9.3");
        Assert.False(Play.Shown("block"));
        // The review button opens the address from ActData's reviewurl setting and stores
        // ReviewFin as 1.
        Assert.Contains("open " + Act.ActData.GetString("reviewurl"), Play.Do("Result.OnReview"));
        Assert.Equal(1, PlayerPrefs.GetInt("ReviewFin"));
        Assert.Contains("open mailto:support@mail.example?subject=%E8%84%B1%E5%87%BAFullCourse_android%EF%BC%9A%E4%B8%8D%E5%85%B7%E5%90%88%E5%A0%B1%E5%91%8Aver102", Play.Do("Result.OnMail"));
        Assert.Contains("open http://line-friends.example/result", Play.Do("Result.OnLineFriends"));

        var result = Engine.Find<Result>();
        var cessna = Play.Get<TweenPosition>(result, "cessna");
        cessna.PlayForward();
        Play.Do("wait 0.5");
        // The cloud's fill follows the plane's tween; tweenFactor is elapsed time over duration,
        // so a duration of 1 gives 0.5 after the half second.
        Assert.Equal(cessna.tweenFactor, Play.Get<UI2DSprite>(result, "cloud").fillAmount);
        Assert.True(cessna.tweenFactor > 0.4f);

        Play.Do("Result.OnSelect", "wait 3.1");
        Assert.Equal("Select", Engine.scene_name);
        Host.Start("Result");
        Play.Do(back, "wait 2.1", "Result.OnReviewNo", "wait 3.1");
        Assert.Equal("Title", Engine.scene_name);
    }

    [Fact]
    public void Name_keyboard_saves_a_trimmed_name_cut_to_eight_or_the_default()
    {
        var game = Play.Load("Stage01");
        // An empty input saves the default name and moves opcnt01 to 2.
        Play.Do("Name_KeyBoard.TextCheck");
        Assert.Equal("名無し", PlayerPrefs.GetString("キャラ名"));
        Assert.Equal(2, Play.Get<int>(game, "opcnt01"));
        // Ten letters followed by a half-width and a full-width space are trimmed, then cut to the
        // first eight.
        Play.Do("Name_KeyBoard.TextInput ABCDEFGHIJ 　", "Name_KeyBoard.TextCheck");
        Assert.Equal("ABCDEFGH", PlayerPrefs.GetString("キャラ名"));
        Play.Do("Name_KeyBoard.TextInput Taro　 ", "Name_KeyBoard.TextCheck");
        Assert.Equal("Taro", PlayerPrefs.GetString("キャラ名"));
    }

    [Fact]
    public void Stage07_keyboard_checks_A_before_B_and_a_wrong_answer_resets_the_label()
    {
        Play.Load("Stage07");
        var keyboard = Engine.Find<Gimmic_Keyboard_St07>();
        keyboard.answer_textB = new[] { Scenes.st07_answer_a, Scenes.st07_answer_b };
        int b = 0;
        Play.Get<UnityEvent>(keyboard, "clearB").AddListener(() => b++);
        Play.Do("Gimmic_Keyboard_St07.TextInput " + Scenes.st07_answer_a, "Gimmic_Keyboard_St07.TextCheck");
        // clearB fires only for the B answer; the A answer, checked first, does not count toward
        // it.
        Assert.Equal(0, b);
        Play.Do("Gimmic_Keyboard_St07.TextInput " + Scenes.st07_answer_b, "Gimmic_Keyboard_St07.TextCheck");
        Assert.Equal(1, b);

        keyboard.init_text = "?";
        var wrong = Play.Do("Gimmic_Keyboard_St07.TextInput nope", "Gimmic_Keyboard_St07.TextCheck");
        // A wrong answer speaks text 12 and puts init_text back in the input label.
        Assert.Contains("label label: ステージ07セリフ 12", wrong);
        Assert.Equal("?", keyboard.input_label.text);
    }

    [Fact]
    public void Save_counts_stage_chapters_and_load_shows_the_saved_chapter()
    {
        Play.Load("Stage03");
        var save = Engine.Find<SimpleSaveSystem>();
        Play.Do("SimpleSaveSystem.SaveGame", "SimpleSaveSystem.SaveGame");
        // Two saves in stage 3 give chapter 2, while a save with stage_num 6 leaves
        // stage06_chapter at 0.
        Assert.Equal(2, PlayerPrefs.GetInt("stage03_chapter"));
        GameEngine.stage_num = 6;
        Play.Do("SimpleSaveSystem.SaveGame");
        Assert.Equal(0, PlayerPrefs.GetInt("stage06_chapter"));

        save.save[1].stage_objects[0].SetActive(true);
        // Loading chapter 3 hides save[1]'s stage objects and shows save[2]'s init objects.
        Play.Do("SimpleSaveSystem.LoadGame 3");
        Assert.False(save.save[1].stage_objects[0].activeSelf);
        Assert.True(save.save[2].init_objects[0].activeSelf);

        // A count past the scene's chapters throws in the stage's start: on the trace, and play goes on.
        GameEngine.stage_num = 3;
        Play.Do(Play.Repeat(8, "SimpleSaveSystem.SaveGame"));
        var load = Play.Do("load Stage03", "BtnManager.StMenuClose");
        Assert.Contains(load, l => l.StartsWith("exception in Manager03: ArgumentOutOfRangeException"));
        Assert.Contains("show tool_move", load);
    }

    [Fact]
    public void Shelves_open_and_shut_and_the_table_swaps_sprites()
    {
        Play.Load("Stage00");
        var shelf = Play.Do("Scr01Shelf.OnTopShelfDoor", "Scr01Shelf.OnBtmShelfDoor");
        Assert.Contains("sound shelf", shelf);
        // The top and bottom doors open with the shelf sound; a second tap on the top door shuts
        // it again.
        Assert.True(Play.Shown("topopen") && Play.Shown("btmopen") && !Play.Shown("topdoor"));
        Play.Do("Scr01Shelf.OnTopShelfDoor");
        Assert.True(Play.Shown("topdoor") && !Play.Shown("topopen"));

        // Each of the loft shelf's three parts opens, and a second tap closes just the one tapped.
        Assert.Contains("sound drawer", Play.Do("LoftShelf.OnTopShelf", "LoftShelf.OnLeftShelf", "LoftShelf.OnRightShelf"));
        Assert.True(Play.Shown("shelftopopen") && Play.Shown("shelfleftopen") && Play.Shown("shelfrightopen"));
        Play.Do("LoftShelf.OnLeftShelf");
        Assert.False(Play.Shown("shelfleftopen"));

        var objs = Engine.Find<TableChange>().objs;
        Play.Do("TableChange.OnObj 0", "TableChange.OnObj 2");
        // Tapping object 0 and then object 2 swaps their sprites; object 1 keeps its own.
        Assert.Equal(new[] { "objs2", "objs1", "objs0" }, new[] { objs[0].sprite.name, objs[1].sprite.name, objs[2].sprite.name });
        Play.Do("TableChange.OnObj 1");
        // Tapping object 1 twice raises it by 0.1 and lowers it again, with no sprite swap.
        Assert.Equal(0.1f, objs[1].transform.localPosition.y, 3);
        Play.Do("TableChange.OnObj 1");
        Assert.Equal(0f, objs[1].transform.localPosition.y, 3);
        Assert.Equal("objs1", objs[1].sprite.name);
    }

    [Fact]
    public void Tap_effect_follows_the_pointer_bursts_on_press_and_trails_until_release()
    {
        Play.Load("Stage01");
        var effect = Engine.Find<TapEffect>();
        Play.Do("pointer 300 400 down");
        Assert.Equal(300f, Play.Get<GameObject>(effect, "obj").transform.position.x);
        // A press at (300,400) moves the effect there, bursts ten particles and starts the trail;
        // the release stops the trail.
        Assert.Equal(10, Play.Get<ParticleSystem>(effect, "tapEffect").particleCount);
        Assert.True(Play.Get<ParticleSystem>(effect, "drugEffect").isPlaying);
        Play.Do("pointer 320 400 up");
        Assert.False(Play.Get<ParticleSystem>(effect, "drugEffect").isPlaying);
    }

    [Fact]
    public void CheckInteger_is_true_only_among_the_values()
    {
        Assert.True(3.CheckInteger(1, 3, 5));
        Assert.False(4.CheckInteger(1, 3, 5));
        Assert.False(3.CheckInteger());
    }
}
