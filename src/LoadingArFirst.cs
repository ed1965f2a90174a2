/*
 * On start, opens the scene for the saved ground id, defaulting to 0.
 */
using UnityEngine;

public class LoadingArFirst : MonoBehaviour
{
	void Start ()
	{
		GameSceneManager.instance.OpenScene (PlayerPrefs.GetInt (StaticValue.GameChoose_GroundID, 0), false);
	}
}
