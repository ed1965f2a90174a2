/*
 * One level button. CheckLevel picks the gold or normal sprite set from mode and draws the current
 * state, and a click on any state above Lock starts that level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using System.Collections.Generic;

public class UI_LevelIterm : MonoBehaviour, IPointerClickHandler {

	public LevelState state;
	public Image Bg;
	public int levelIndex;

	public Text levelIndex_Text;
	public List<Sprite> NBG_Sprites;
	public List<Sprite> GBG_Sprites;

	List<Sprite> BG_Sprites;

	public LevelMode mode;
	public Color textColor;

	public void CheckLevel()
	{
		if(mode == LevelMode.gold)
		{
			BG_Sprites = GBG_Sprites;
			levelIndex_Text.color = textColor;
		}
		else
		{
			BG_Sprites = NBG_Sprites;
			levelIndex_Text.color = Color.white;
		}

		switch (state) {
            case LevelState.Lock:
                Check_Lock();
                break;
            case LevelState.UnLock:
			case LevelState.OneStar:
			case LevelState.TwoStar:
			case LevelState.FullStar:
                Check_Unlock();
                break;
		}
	}
	void Check_Lock()
    {
        levelIndex_Text.enabled = false;
        Bg.sprite = BG_Sprites[0];
    }

	void Check_Unlock()
	{
		    levelIndex_Text.enabled = true;
			// levelIndex is zero-based, so index 0 is shown as 1.
			levelIndex_Text.text = (levelIndex + 1) + string.Empty;
			// The state's enum value is the sprite index, so each sprite list must follow
			// LevelState's order.
			Bg.sprite = BG_Sprites[(int)state];
	}


	void CheckStar()
	{
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		if(state > LevelState.Lock)
		{
			Debug.Log("选着关卡:"+levelIndex);
			// The analytics event id is 201 plus the index, so index 4 logs 205.
			GSAdvertisement.instance.FlurryLogEvent((201+levelIndex));
			LevelData.instance.chooseLevel = levelIndex;
			UIManager.instance.currentPanel = UIManager.instance.GetPanelByType<GamePanel>();
			GameControll.instance.Game_Start();
		}
	}
}
