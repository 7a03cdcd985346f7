// TextParameter の話し手と場面
public enum SelectCharacter
{
    None,
}

public enum SelectSituation
{
    None,
}
