/*
 * Holds the selectable characters as prefabs and as instances under this object, and hands out the
 * one chosen in PlayerPrefs, with id 0 when nothing is saved. Start records the existing children
 * as instances and hides them. The player property resolves on demand: GetPlayer first looks among
 * the instances, showing the match and hiding the rest, and only when none matches does it
 * instantiate the matching prefab, parent it here and record it.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 玩家的控制脚本
/// </summary>
public class PlayerControll : BaseMonoBehaviorSceneSingleton<PlayerControll>
{
    public List<GameObject> players_Prefab;
    public List<GameObject> players_Instantiate;
    /// <summary>
    /// Cached pick; once its object is destroyed Unity's null check is true again and the next read
    /// calls GetPlayer.
    /// </summary>
    GameObject _player;
    #region Public
    public GameObject player
    {
        get
        {
            if (_player == null)
            {
                GetPlayer();
            }
            return _player;
        }
    }

    #endregion

    #region UnityCallBack
    protected override void Awake()
    {
        base.Awake();
    }

    void Start()
    {
        ReacoredChild();
    }

    #endregion

    #region Manager

    void ReacoredChild()
    {
        // Walking from the last child means players_Instantiate lists children in reverse order.
        for (int i = transform.childCount - 1; i >= 0; i--)
        {
            players_Instantiate.Add(transform.GetChild(i).gameObject);
            transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    #endregion

    #region MyRegion

    public GameObject GetPlayer()
    {

        // Matching is by PlayerProperty.playerId, not by list position.
        _player = players_Instantiate_ContainsTarget(PlayerPrefs.GetInt(StaticValue.GameChoose_PlayerID, 0));
        if (_player == null)
        {
            _player = players_Prefab_ContainsTarget(PlayerPrefs.GetInt(StaticValue.GameChoose_PlayerID, 0));
            _player.transform.parent = transform;
            players_Instantiate.Add(_player);
        }
        _player.SetActive(true);
        return _player;
    }

    GameObject players_Prefab_ContainsTarget(int id)
    {
        GameObject result = null;
        for (int i = 0; i < players_Prefab.Count; i++)
        {
            if (players_Prefab[i].GetComponent<PlayerProperty>().playerId == id)
            {
                result = Instantiate(players_Prefab[i]);
            }
        }
        if (result == null)
        {
            Debug.LogError("没有符合这个ID的角色");
        }
        return result;
    }

    GameObject players_Instantiate_ContainsTarget(int id)
    {
        GameObject result = null;
        // Shows only the matching character and hides all the others; destroyed ones are dropped.
        players_Instantiate.RemoveAll(p => p == null);
        for (int i = 0; i < players_Instantiate.Count; i++)
        {
            if (players_Instantiate[i].GetComponent<PlayerProperty>().playerId == id)
            {
                result = players_Instantiate[i];
                players_Instantiate[i].SetActive(true);
            }
            else
            {
                players_Instantiate[i].SetActive(false);
            }
        }
        return result;
    }

    #endregion
}
