/*
 * Shop entry for one trick. Check loads its price once, then draws the button as selected, bought
 * or buyable, and tints a preview image by ownership. BtnClick either starts play with the trick
 * or opens the purchase prompt.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections.Generic;

public class Shop_Iterm_Trick : Shop_Iterm {

	[Header("UI控件")]
	public Image btn;
	public Text priceText;

    [Header("已选择Btn Sprite")]
    public Sprite didSelectBtnSprite;
	public Sprite didSelectBtnSprite_C;


    [Header("已购买BtnSprite")]
    public Sprite didBuyBtnSprite;
	public Sprite didBuyBTnSprite_C;

	[Header("价格UI")]
	public Sprite buyBtnSprite;

	[Header("动作预览图")]

	public Image previewImg;

	public List<Sprite> previewSprites;

	public List<Sprite> unLockPreviewSprites;


	public override void Check()
	{
		// Price and names are set only on the first Check; later calls reuse them.
		if(!checkData)
		{
			checkData = true;
			Name_E= "this Trick";
			Name_C = "该动作";
			price = ItermData.instance.Trick_Price[itermID];
		}

		base.Check();
		// Selected wins over bought, so a selected trick shows the selected sprite even when
		// didBuy is also set.
		if(didSelect)
		{
			ShowDidSelectBtn();
		}
		else if(didBuy)
		{
			ShowDidBuyBtn();
		}
		else
		{
			ShowBuyBtn();
		}
		CheckPriwew();
	}
    void ShowDidSelectBtn()
    {
        priceText.enabled = false;
		if(MonoBehaviorSingletonCarrier.instance.ChineseMode)
		{
			btn.sprite = didSelectBtnSprite_C;
			return;
		}
		btn.sprite = didSelectBtnSprite;

    }



    void ShowDidBuyBtn()
    {
        priceText.enabled = false;
		if(MonoBehaviorSingletonCarrier.instance.ChineseMode)
		{
			btn.sprite = didBuyBTnSprite_C;
			return;
		}
		btn.sprite = didBuyBtnSprite;
    }

    void ShowBuyBtn()
    {
        btn.sprite = buyBtnSprite;
        priceText.enabled = true;
        priceText.text = price + string.Empty;
        // Prices of four digits or more shrink the label: 1000 gets size 45, while 999 keeps the
        // prefab size.
        if(price > 999)
        {
            priceText.fontSize = 45;    
        }
    }


	void CheckPriwew()
	{
		TrickData data = TrickManger.instance.GetTrickData(itermID);
		// tuckIndex is one-based here, so a value of 1 picks the first sprite.
		previewImg.sprite = unLockPreviewSprites[data.tuckIndex-1];

		if(didBuy)
		{
			previewImg.color = Color.white;
		}
		else
		{
			previewImg.color = Color.gray;
		}

		// Tricks whose frontOrBack is false get a horizontally mirrored preview.
		if(!data.frontOrBack)
		{
			previewImg.transform.localScale = new Vector3(-1,1,1);
		}
	}

	public void BtnClick()
	{
		if(didSelect || didBuy)
		{
			PlayerPrefs.SetInt(StaticValue.GameChoose_ActID,itermID);
			UIManager.instance.currentPanel = UIManager.instance.GetPanelByType<GamePanel>();
			GameControll.instance.Game_ChangeTrick();
		}
		else
		{
			UIManager.instance.tipPanel.Show_Buy_Tip(this);
		}
	}
}
