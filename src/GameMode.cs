/// <summary>
/// 游戏模式
/// </summary>
public enum GameMode
{
    Normal,
    Challenge
}
