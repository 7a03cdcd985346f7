/// <summary>
/// Joins the parts into one string with string.Concat, which writes null parts as nothing.
/// </summary>
public static class PublicMethod
{
    // 部品をつなげて1つの文字列にする
    public static string StringBuild(object[] parts)
    {
        return string.Concat(parts);
    }
}
