/*
 * Switches between two groups of objects. ShowPrePare activates the select group and hides the
 * play group, and ShowPlay, also reached through HidePrePare, does the reverse.
 */
using UnityEngine;

using System.Collections.Generic;

public class UI_ChallengeControll : MonoBehaviour {

	public List<GameObject> PlayObjt;
	public List<GameObject> SelectObj;

	void Start () 
	{
	}
	
	void Update () {
	
	}

	public void ShowPrePare()
	{
		foreach(GameObject obj in SelectObj)
		{
			obj.SetActive(true);
		}

		foreach(GameObject obj in PlayObjt)
		{
			obj.SetActive(false);
		}
	}

	public void HidePrePare()
	{
		ShowPlay();
	}

	public void ShowPlay()
	{
		foreach(GameObject obj in SelectObj)
		{
			obj.SetActive(false);
		}

		foreach(GameObject obj in PlayObjt)
		{
			obj.SetActive(true);
		}
	}
}
