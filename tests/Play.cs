using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays scenes through the host, as a player's commands would.</summary>
public static class Play
{
    public static List<string> trace = new List<string>();

    public static GameManager Load(string scene)
    {
        PlayerPrefs.DeleteAll();
        Host.Start(scene);
        trace = Engine.TakeTrace();
        return Engine.Find<GameManager>();
    }

    /// <summary>Host commands, and "select Item_X" for the box that holds that item.</summary>
    public static List<string> Do(params string[] lines)
    {
        var seen = new List<string>();
        foreach (var line in lines)
        {
            var command = line.StartsWith("select ")
                ? "BtnManager.BtnItemSelect boxes" + Engine.Find<GameManager>().item.items.IndexOf(line.Substring(7))
                : line;
            Assert.Null(Host.Run(command));
            seen.AddRange(Engine.TakeTrace());
        }
        trace.AddRange(seen);
        return seen;
    }

    public static string[] Repeat(int count, params string[] lines)
    {
        return Enumerable.Repeat(lines, count).SelectMany(l => l).ToArray();
    }

    public static bool Shown(string name)
    {
        return Engine.objects.Any(o => o.name == name && o.activeSelf);
    }

    public static List<string> Items()
    {
        return Engine.Find<GameManager>().item.items;
    }

    /// <summary>A field by its path ("st01up.reflockafter"), private ones too.</summary>
    public static T Get<T>(object target, string path)
    {
        foreach (var name in path.Split('.'))
        {
            var t = target.GetType();
            FieldInfo f = null;
            for (; f == null && t != null; t = t.BaseType) { f = t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic); }
            target = f.GetValue(target);
        }
        return (T)target;
    }
}
