/// <summary>
/// 关卡状态: stored in PlayerPrefs as an int and used as a sprite index.
/// </summary>
public enum LevelState
{
    Lock = 0,
    UnLock = 1,
    OneStar = 2,
    TwoStar = 3,
    FullStar = 4
}
