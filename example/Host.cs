// The host: it does the engine's part that Unity would, and no more. It loads a scene from the
// scene table and takes commands, one a line, each followed by one frame:
//   Type.Method args      call that method on the scene's component of that type, as a tap or a
//                         UI event does (a GameObject or component argument is the object of that
//                         name; a single string parameter takes the rest of the line)
//   wait 1.5              run the frames for that many seconds
//   load Stage02          load a scene and let its start play out for 1.5 s
//   pointer 300 400 down  move the pointer, and press (down) or release (up) it
//   place decoobj 3.5     drag the named object to that local x (and y)
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
    /// <summary>Loads the scene and lets its start play out for 1.5 s.</summary>
    public static void Start(string scene)
    {
        Engine.scene_builder = Scenes.Build;
        Engine.LoadScene(scene);
        Engine.Run(1.5);
    }

    /// <summary>Runs one command and its frame; returns why it could not, or null.</summary>
    public static string Run(string line)
    {
        var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) { return null; }
        try
        {
            var error = Command(words, line.Trim());
            if (error != null) { return error; }
        }
        catch (FormatException)
        {
            return "bad number in: " + line.Trim();
        }
        catch (IndexOutOfRangeException)
        {
            return "missing argument in: " + line.Trim();
        }
        catch (TargetInvocationException e)
        {
            return words[0] + " threw " + e.InnerException.GetType().Name + ": " + e.InnerException.Message;
        }
        Engine.Frame();
        return null;
    }

    static string Command(string[] words, string line)
    {
        switch (words[0])
        {
            case "wait":
                Engine.Run(Number(words[1]));
                return null;
            case "load":
                Start(words[1]);
                return null;
            case "pointer":
                Input.Pointer(Number(words[1]), Number(words[2]), words.Contains("down"), words.Contains("up"));
                return null;
            case "place":
                var t = GameObject.Find(words[1]).transform;
                t.localPosition = new Vector3(Number(words[2]), words.Length > 3 ? Number(words[3]) : t.localPosition.y, t.localPosition.z);
                return null;
        }
        int dot = words[0].IndexOf('.');
        if (dot < 0) { return "unknown command: " + words[0]; }
        string type = words[0].Substring(0, dot), method = words[0].Substring(dot + 1);
        var target = Engine.Components().FirstOrDefault(c => Types(c.GetType()).Any(x => x.Name == type));
        if (target == null) { return "no " + type + " in scene " + Engine.scene_name; }
        string rest = line.Substring(words[0].Length).Trim();
        var args = words.Skip(1).ToArray();
        var m = Types(target.GetType())
            .SelectMany(x => x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            .Where(x => x.Name == method)
            .OrderBy(x => x.GetParameters().Length == 1 && x.GetParameters()[0].ParameterType == typeof(string) ? 1 : 0)
            .FirstOrDefault(x => Takes(x.GetParameters(), args.Length) || Takes(x.GetParameters(), 1) && x.GetParameters()[0].ParameterType == typeof(string));
        if (m == null) { return "no method " + method + " on " + type + " taking " + args.Length + " argument(s)"; }
        var ps = m.GetParameters();
        if (!Takes(ps, args.Length)) { args = new[] { rest }; }
        var values = ps.Select((p, i) => i < args.Length ? Value(p.ParameterType, args[i]) : p.DefaultValue).ToArray();
        var result = m.Invoke(target, values);
        if (result is IEnumerator) { ((MonoBehaviour)target).StartCoroutine((IEnumerator)result); }
        return null;
    }

    static bool Takes(ParameterInfo[] ps, int count)
    {
        return count <= ps.Length && ps.Skip(count).All(p => p.HasDefaultValue);
    }

    static IEnumerable<Type> Types(Type t)
    {
        for (; t != null; t = t.BaseType) { yield return t; }
    }

    static float Number(string word)
    {
        return float.Parse(word, NumberStyles.Float, CultureInfo.InvariantCulture);
    }

    static object Value(Type t, string word)
    {
        if (t == typeof(string)) { return word; }
        if (t == typeof(int)) { return int.Parse(word, CultureInfo.InvariantCulture); }
        if (t == typeof(float)) { return Number(word); }
        if (t == typeof(bool)) { return bool.Parse(word); }
        if (t == typeof(GameObject)) { return GameObject.Find(word); }
        return GameObject.Find(word).GetComponent(t);
    }

    /// <summary>The trace since the last report, then the held items and the selection.</summary>
    public static List<string> Report()
    {
        var lines = Engine.TakeTrace();
        var game = Engine.Find<GameManager>();
        if (game != null)
        {
            lines.Add("items: " + string.Join(", ", game.item.items) + " | selected: " + game.item.item_state);
        }
        return lines;
    }
}
