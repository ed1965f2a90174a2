/// <summary>
/// 游戏状态
/// </summary>
public enum GameState
{
    Playing,
    Pause,
    OutOfGame
}
