/*
 * Data assets for scripted text: a TextEvent holds a name, a log flag and an ordered list of
 * lines. Each line has a character, a situation, a position, text, tags and a colour.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class TextTag
{
    public string target;

    [Tooltip("おぱんつ")]
    public string tag_code;  
}

[Serializable]
public class TextParameter
{
    public SelectCharacter   character;
    public SelectSituation   situation;

    /// <summary>
    /// The 0 to 2 range is enforced only by the Inspector slider, not at runtime.
    /// </summary>
    [Range(0,2)]
    public int text_position;

    [TextArea(3,3)]
    public string text;

    public List<TextTag> tags;

    public Color text_color = Color.white;
}

public class TextEvent : ScriptableObject
{
    public string event_name;

    public bool text_log = true;

    public List<TextParameter> parameters = new List<TextParameter>();
}
