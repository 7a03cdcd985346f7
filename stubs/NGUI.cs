// Stand-in for the NGUI plug-in: the widgets and tweens that the game's scripts call. Tweens run
// on the frame loop's time; a label's new text goes to the trace.
using System;
using UnityEngine;

public class UILabel : MonoBehaviour
{
    string current = string.Empty;
    public Color color = Color.white;

    public string text
    {
        get { return current; }
        set
        {
            if (current == value) { return; }
            current = value;
            Engine.Log("label " + name + ": " + value);
        }
    }
}

public class UIInput : MonoBehaviour
{
    public string value = string.Empty;
}

public class UI2DSprite : MonoBehaviour
{
    public float fillAmount;
}

/// <summary>
/// tweenFactor goes from 0 to 1 over duration after PlayForward, and back after PlayReverse.
/// </summary>
public class UITweener : MonoBehaviour
{
    public float duration = 1f;
    float start_factor;
    double start_time;
    int direction;

    public float tweenFactor
    {
        get
        {
            double f = start_factor + direction * (Engine.time - start_time) / Math.Max(duration, 1e-6f);
            return (float)Math.Min(1, Math.Max(0, f));
        }
    }

    public void PlayForward() { Play(1, "forward"); }
    public void PlayReverse() { Play(-1, "reverse"); }

    void Play(int dir, string word)
    {
        start_factor = tweenFactor;
        start_time = Engine.time;
        direction = dir;
        enabled = true;
        Engine.Log("tween " + name + " " + word);
    }
}

public class TweenAlpha : UITweener
{
    public float from = 0f;
    public float to = 1f;
}

public class TweenPosition : UITweener { }
