/// <summary>
/// 关卡模式: gold levels have a Mode element in LevelData.xml.
/// </summary>
public enum LevelMode
{
    normal,
    gold
}
