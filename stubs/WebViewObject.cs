// Stand-in for the web-view plug-in's WebViewObject (a browser): records and traces what it is
// asked to show; it fetches nothing.
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
    public string url;
    public bool visibility;
    public int margin_top;

    public void Init(Action<string> cb = null, bool transparent = false, string ua = "", Action<string> err = null, Action<string> ld = null, bool enableWKWebView = false) { }

    public void LoadURLWithData(string url)
    {
        this.url = url;
        Engine.Log("web page " + url);
    }

    public void SetMargins(int left, int top, int right, int bottom) { margin_top = top; }

    public void SetVisibility(bool v)
    {
        if (visibility != v) { Engine.Log(v ? "web view shown" : "web view hidden"); }
        visibility = v;
    }
}
