// The host's scene table: it stands in for the scene files, which are not written. Each scene is
// built blank (Engine.Build) from its scripts, then gets the wiring and the inspector values that
// the code leaves to the scene. The keyboards' answers and the tap effect's particle count are
// placeholders, not the game's.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Host.Start installs Build as Engine.scene_builder, so each Engine.LoadScene builds its scene
/// here. A name missing from the table makes Build return false, and LoadScene then traces the
/// scene as empty.
/// </summary>
public static class Scenes
{
    public const string keyboard_answer = "placeholder";
    public const string st07_answer_a = "placeholder-a";
    public const string st07_answer_b = "placeholder-b";

    /// <summary>
    /// Script types for each scene. Engine.Build puts each type on its own active object, and Build
    /// then looks up the scene's GameManager to do the wiring a scene file would.
    /// </summary>
    static readonly Dictionary<string, Type[]> table = new Dictionary<string, Type[]>
    {
        { "Stage00", new[] { typeof(Manager00), typeof(Scr01Shelf), typeof(LoftShelf), typeof(TableChange), typeof(Gimmic_Keyboard) } },
        { "Stage01", new[] { typeof(Manager01), typeof(InputSt01), typeof(Name_KeyBoard) } },
        { "Stage02", new[] { typeof(Manager02), typeof(InputSt02) } },
        { "Stage03", new[] { typeof(Manager03), typeof(InputSt03), typeof(BowlShake) } },
        { "Stage04", new[] { typeof(Manager04), typeof(InputSt04) } },
        { "Stage05", new[] { typeof(Manager05), typeof(SauceSt05) } },
        { "Stage06", new[] { typeof(Manager06), typeof(KitShelfInputSt06), typeof(RefInputSt06) } },
        { "Stage07", new[] { typeof(Manager07), typeof(Gimmic_Keyboard_St07) } },
        { "Result", new[] { typeof(ResultManager) } },
        { "NormalEnd", new[] { typeof(NormalEndManager) } },
        { "TrueEnd", new[] { typeof(TrueEndManager) } },
    };

    public static bool Build(string name)
    {
        Type[] types;
        if (!table.TryGetValue(name, out types)) { return false; }
        bool stage = name.StartsWith("Stage");
        if (stage)
        {
            // The text after "Stage" is the stage number, so Stage07 sets stage_num to 7. The
            // GameManager reads it for its save load and when it closes the stage menu.
            GameEngine.stage_num = int.Parse(name.Substring(5));
            // Only stages get the button manager and the tap effect; each ending is built from its
            // own types alone.
            types = types.Concat(new[] { typeof(BtnManager), typeof(TapEffect) }).ToArray();
        }
        // Engine.Build registers every new component as a root before filling any. A field typed
        // BtnManager, such as GameManager.btn, therefore gets this scene's one rather than a blank
        // copy.
        Engine.Build(types);

        var game = Engine.Find<GameManager>();
        // Fill names each tool's object after its field, obj, for all three; the distinct names
        // let GameObject.Find tell them apart.
        game.ui.tool.top.obj.name = "tool_top";
        game.ui.tool.action.obj.name = "tool_action";
        game.ui.tool.move.obj.name = "tool_move";

        switch (name)
        {
            case "Stage00":
                var keyboard = Engine.Find<Gimmic_Keyboard>();
                keyboard.answer_text = new[] { keyboard_answer };
                // Event reads the keyboard's clear UnityEvent by reflection, and the manager's
                // handler is added to it as a scene would.
                Event(keyboard, "clear").AddListener(((Manager00)game).GetDummy);
                break;
            case "Stage01":
                Event(Engine.Find<Name_KeyBoard>(), "Ok").AddListener(((Manager01)game).NameAfter);
                break;
            case "Stage03":
                // The manner book's covers start shown, opposite their pages (OnUpItemBook toggles both).
                GameObject.Find("bookobj").SetActive(true);
                GameObject.Find("bookobj02").SetActive(true);
                break;
            case "Stage07":
                var st07 = Engine.Find<Gimmic_Keyboard_St07>();
                st07.answer_textA = new[] { st07_answer_a };
                st07.answer_textB = new[] { st07_answer_b };
                // Both answers fire the same success handler, and a wrong entry fires faild.
                Event(st07, "clearA").AddListener(((Manager07)game).KeyInputOk);
                Event(st07, "clearB").AddListener(((Manager07)game).KeyInputOk);
                Event(st07, "faild").AddListener(((Manager07)game).KeyInputNg);
                // The chocolate's mask starts at x -5 (nowmaskpos), 3.4 behind the decorator.
                GameObject.Find("decomask").transform.localPosition = new Vector3(-5f, 0f, 0f);
                GameObject.Find("decoobj").transform.localPosition = new Vector3(-1.6f, 0f, 0f);
                break;
            case "Result":
                ((ResultManager)game).resultobj.AddComponent<Result>();
                break;
            case "NormalEnd":
                ((NormalEndManager)game).neobj.AddComponent<NormalEnd>();
                break;
            case "TrueEnd":
                ((TrueEndManager)game).result.AddComponent<TrueEnd>();
                break;
        }
        if (stage)
        {
            // Fill leaves int fields untouched, so without this emit would keep its declared
            // value. Engine.Find returns the scene's one TapEffect on both calls.
            Field(Engine.Find<TapEffect>(), "emit").SetValue(Engine.Find<TapEffect>(), 10);
        }
        return true;
    }

    static FieldInfo Field(object target, string name)
    {
        // For private fields GetField looks at the runtime type only, so a private field declared
        // in a base class is not found and null is returned.
        return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
    }

    static UnityEvent Event(object target, string name)
    {
        // The value is cast to UnityEvent, so a field of any other type throws
        // InvalidCastException.
        return (UnityEvent)Field(target, name).GetValue(target);
    }
}
