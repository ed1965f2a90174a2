/*
 * Fills the normal-mode summary from the game state when shown, and deactivates itself when
 * hidden.
 */
using UnityEngine;

using UnityEngine.UI;


public class UI_NormalMode : MonoBehaviour {

	public Text text_jumpTime;
	public Text text_jumpHeight;

	public Text text_totalFlips;

	public Text text_getCoin;

	[HideInInspector]
	public float totalFlips;

	[HideInInspector]
	public float getCoins;

	public void ShowPrePare()
	{
		gameObject.SetActive(true);

		// _posIndex is zero-based, so one is added for display.
		text_jumpTime.text = (GameControll.instance._posIndex + 1) + string.Empty;

		// Height is the player's y minus the water's y, rounded, so 12.6 becomes "13M".
		text_jumpHeight.text = Mathf.RoundToInt(PlayerControll.instance.player.transform.position.y - WaterCollision.instance.transform.position.y) + "M";
		
		text_totalFlips.text = GameControll.instance.totalFlips + string.Empty;
		text_getCoin.text =GameControll.instance.getCoins + string.Empty;
	}

	public void HidePrePare()
	{
		gameObject.SetActive(false);
	}
}
