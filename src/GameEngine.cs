/// <summary>
/// ゲーム全体で持つ値。stage_num は遊ぶステージ（1から）で、セレクト画面が設定する。
/// </summary>
public static class GameEngine
{
    public static int stage_num = 1;
}
