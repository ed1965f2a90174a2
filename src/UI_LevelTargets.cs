/*
 * Holds the current level's targets. While enabled, it reloads them from LevelData on each game
 * start and hands them in order to the UI_Target children. It then answers whether the level is
 * finished and whether enough jumps remain for the buoy target.
 */
using UnityEngine;

using System.Collections.Generic;

[RequireComponent(typeof(CanvasGroup))]
public class UI_LevelTargets : MonoBehaviour {

	public List<TargetData> targetDatas;
	public Sprite finishSprite;
	public Sprite unFinishSprite;

	public int finishCount;
	
	void OnEnable()
	{
		GameControll.instance.Game2UI_GameStart_Event += GetTarget;
	}

	void OnDisable()
	{
		GameControll.instance.Game2UI_GameStart_Event -= GetTarget;
	}

	public bool CheckFinish()
	{
		finishCount = 0;
		for(int i =0; i < targetDatas.Count; i++)
		{
			if(targetDatas[i].finishCount >= targetDatas[i].targetCount)
			{
				finishCount++;
			}
		}

		// Three met targets finish the level, and so does the first target alone. For example, two
		// met targets with the first one unmet give false.
		if(finishCount >= 3)
		{
			return true;
		}

		if(targetDatas[0].finishCount >= targetDatas[0].targetCount)
		{
			return true;
		}
		return false;
	}

	public void GetTarget()
	{
		targetDatas = LevelData.instance.getLevelTargetData();
		CheckTagert();
	}

	public void CheckTagert()
	{
		int a = 0;

		UI_Target[] targets = transform.GetComponentsInChildren<UI_Target>();
		for(int c =Mathf.Min(targets.Length, targetDatas.Count); a < c; a++)
		{
			targets[a].GetTarget(targetDatas[a],finishSprite,unFinishSprite);
		} 
	}

	public bool CheckTouchTagert()
	{
		int i = 0;
		UI_Target[] targets = transform.GetComponentsInChildren<UI_Target>();
		int max = Mathf.Min(targets.Length, targetDatas.Count);
		TargetData buoyTarget = null;
		TargetData jumpTarget = null;
		for(;i < max;++i)
		{
			if(targets[i].target.type == 1)
			{
				jumpTarget = targets[i].target;
			}
			if(targets[i].target.type == 3)
			{
				buoyTarget = targets[i].target;
			}
		}
		if(buoyTarget == null)
		{
			return true;
		}
		// For example, a jump target of 10 with 4 done leaves 6, and a buoy target of 5 with 1
		// done leaves 4, so this returns true.
		if((jumpTarget.targetCount - jumpTarget.finishCount) >= buoyTarget.targetCount - buoyTarget.finishCount)
			return true;
		return false;
	}
}
