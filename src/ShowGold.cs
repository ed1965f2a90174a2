/*
 * Shows the player's gold in a label that updates through the gold-change event, subscribed in
 * Awake and removed in OnDestroy. The plus icon and the button stay off until ActClick. GetCoin
 * adds gold through a rewarded-video callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowGold : BaseMonoBehaviorSceneSingleton<ShowGold> 
{
	public Text gold;

	[Header("加号")]
	public Image plusBtn;
	float oldPosx;

	public int staderdCount = 5;
	public int cellLong =10;


	protected override void Awake()
	{
		base.Awake();
		GameDataManager.instance.Event_GoldChange += showGolds;

		DisableClick();
	}
	
	protected override void OnDestroy()
	{
		base.OnDestroy();
		GameDataManager.instance.Event_GoldChange -= showGolds;
	}

	void OnEnable()
	{
		showGolds();
		// Tall screens, such as 1080x2340 (a ratio of about 2.17), move the counter to a fixed
		// offset.
		if(Screen.height * 1.0f/Screen.width >= 2.04f)
		{
			GetComponent<RectTransform>().anchoredPosition = new Vector2(-40,-70);
		}
	}
	public void showGolds()
	{
		gold.text = GameDataManager.instance.GetGold().ToString();
		FitPlusBtnToText();
	}

	public void GetCoin()
	{	

		Debug.Log("添加一个看视频获取金币的事件");
		GSAdvertisement.instance.AddVideoListener(GetReword);
		GSAdvertisement.instance.ShowRewardedVideo();
		
	}

	void GetReword(int gold)
	{
		GameDataManager.instance.AddGold(gold);
	}

    void FitPlusBtnToText()
    {
        // With the defaults, three digits put the icon at x = (5-3)*10 = 20, and six digits give
        // -10.
        plusBtn.rectTransform.anchoredPosition = new Vector2((staderdCount - gold.text.Length) * cellLong,0);
    }

    public void ActClick()
    {
        plusBtn.enabled = true;
        GetComponent<Button>().enabled = true;
    }

    public void DisableClick()
    {
        plusBtn.enabled = false;
        GetComponent<Button>().enabled = false;
    }

}
