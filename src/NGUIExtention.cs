/// <summary>
/// Shows or hides a label by setting the active state of its whole GameObject.
/// </summary>
public static class NGUIExtention
{
    // ラベルのGameObjectを表示・非表示
    public static void SetActive(UILabel label, bool active)
    {
        label.gameObject.SetActive(active);
    }
}
