/*
 * Stores best scores and gold in PlayerPrefs. Best jump counts and flip totals are kept per ground
 * under a key made of a prefix followed by the ground id. The overloads without an id use the id
 * stored under GameChoose_GroundID, defaulting to 0. Changes to gold raise Event_GoldChange when
 * it has handlers.
 */
using UnityEngine;

public class GameDataManager : BaseMonoBehaviorSingleton<GameDataManager>
{
	public int GetBestScore_JumpTimes ()
	{
		// The key is the prefix string followed by the id's digits; a score never saved reads as
		// 0.
		return PlayerPrefs.GetInt (StaticValue.BestScore_JumpTimes + PlayerPrefs.GetInt (StaticValue.GameChoose_GroundID, 0), 0);
	}

	public int GetBestScore_JumpTimes (int groundID)
	{
		return PlayerPrefs.GetInt (StaticValue.BestScore_JumpTimes + groundID, 0);
	}

	public void SetBestScore_JumpTimes (int score)
	{
		// This writes whatever score is passed; comparing it with the stored best is left to the
		// caller.
		PlayerPrefs.SetInt (StaticValue.BestScore_JumpTimes + PlayerPrefs.GetInt (StaticValue.GameChoose_GroundID, 0), score);
		
	}

	public void SetBestScore_JumpTimes (int score, int groundId)
	{
		PlayerPrefs.SetInt (StaticValue.BestScore_JumpTimes + groundId, score);
	}

	public float GetBestScore_TotalFlips ()
	{
		return PlayerPrefs.GetFloat (StaticValue.BestScore_TotalFlips + PlayerPrefs.GetInt (StaticValue.GameChoose_GroundID, 0), 0f);
	}

	public float GetBestScore_TotalFlips (int groundId)
	{
		return PlayerPrefs.GetFloat (StaticValue.BestScore_TotalFlips + groundId, 0f);
	}

	
	public void SetBestScore_TotalFlips (float score)
	{
		PlayerPrefs.SetFloat (StaticValue.BestScore_TotalFlips + PlayerPrefs.GetInt (StaticValue.GameChoose_GroundID, 0), score);
	}
	
	public void SetBestScore_TotalFlips (float score, int groundId)
	{
		PlayerPrefs.SetFloat (StaticValue.BestScore_TotalFlips + groundId, score);
	}

	#region Gold
	public event BaseDelegateEmpty Event_GoldChange;
	void Awake ()
	{
	}


	public void AddGold (int coins)
	{
		// Reads, adds and writes back the balance, then notifies listeners.
		int m_gold = PlayerPrefs.GetInt (StaticValue.Gold, 0);
		m_gold += coins;
		PlayerPrefs.SetInt (StaticValue.Gold, m_gold);
		if (Event_GoldChange != null && Event_GoldChange.GetInvocationList ().Length > 0) {
			Event_GoldChange ();
		}
	}

	public bool UseGold (int cost)
	{
		int m_gold = PlayerPrefs.GetInt (StaticValue.Gold, 0);
		
		// Spends only when the balance covers cost; on a shortfall nothing is written and no event
		// fires.
		if (m_gold >= cost) {
			m_gold -= cost;
			PlayerPrefs.SetInt (StaticValue.Gold, m_gold);
			if (Event_GoldChange != null && Event_GoldChange.GetInvocationList ().Length > 0) {
				Event_GoldChange ();
			}
			return true;
		} else
			return false;
	}

	public bool tryUesGold (int cost)
	{
		// Same balance check as UseGold, without spending or notifying.
		int m_gold = PlayerPrefs.GetInt (StaticValue.Gold, 0);

		if (m_gold >= cost) {
			return true;
		} else
			return false;
	}
	
	public int GetGold ()
	{
		return PlayerPrefs.GetInt (StaticValue.Gold, 0);
	}

	#endregion Gold
}
