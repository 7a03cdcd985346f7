// Stand-in for the ad plug-in (AdManager, AdUtility, AdInterstitial, AdExtension.Singleton): no ad
// service; the calls are traced. The app counts as unpaid (IsAd true) unless a test sets it.
using UnityEngine;

public class AdManager
{
    public static readonly AdManager Instance = new AdManager();
    public void RectangleShow(string name) { Engine.Log("ad " + name + " shown"); }
    public void RectangleHide(string name) { Engine.Log("ad " + name + " hidden"); }
}

public static class AdUtility
{
    public static bool IsAd { get; set; } = true;
}

public class AdInterstitial
{
    public static bool IsExclusion;
    public void InterstitialShow() { Engine.Log("ad interstitial shown"); }
}

namespace AdExtension
{
    public static class Singleton<T> where T : class, new()
    {
        static T instance;
        public static T Instance { get { return instance ?? (instance = new T()); } }
    }
}
