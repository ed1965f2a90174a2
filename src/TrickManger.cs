/*
 * Picks a TrickData among this object's children by hierarchy order, using the saved action id, or
 * 0, when no index is given.
 */
using UnityEngine;
/// <summary>
/// 动作管理器
/// </summary>
public class TrickManger : BaseMonoBehaviorSceneSingleton<TrickManger>
{
    public TrickData GetTrickData()
    {
        return GetComponentsInChildren<TrickData>()[PlayerPrefs.GetInt(StaticValue.GameChoose_ActID,0)];
    }

    public TrickData GetTrickData(int index)
    {
        return GetComponentsInChildren<TrickData>()[index];
    }
}
