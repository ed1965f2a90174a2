/// <summary>
/// 商城道具种类: the int is part of the shop's PlayerPrefs key.
/// </summary>
public enum ItermType
{
    Ground = 0,
    Player = 1,
    Trick = 2
}
