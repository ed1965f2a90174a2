/*
 * Manages the popup tips and the click mask behind them. PopUP and PopDown toggle a tip and move
 * it on or off screen, and ChangeClickMask shows the mask while any child is active. Buying runs
 * Show_Buy_Tip, which stores the item, and then Btn_Yes, which spends the gold. The other tips
 * start rewarded videos, the rate prompt and the save offer.
 */
using UnityEngine;

using UnityEngine.UI;

using System.Collections.Generic;

public class TipPanel : MonoBehaviour {


	public Image myImage;
	public RectTransform tip_Buy;

	public RectTransform tip_GetCoin;

	public RectTransform tip_Rate;

	public RectTransform tip_BuySuccess;

	public RectTransform tip_Save;

	Shop_Iterm currentIterm;

	[Header("购买提示UI")]
	public Text tip_E;
	public Text tip_C;

	bool didChange;

	[Header("中文UI")]
	public List<Image> changeUIs;

	public List<Sprite> changeSprites;
	
	void Start () 
	{
		try
		{
			// Children are scaled by the ratio of this object's viewport depth to its parent's.
			// Any exception here is swallowed, so the language check below still runs.
			float z1 =Camera.main.WorldToViewportPoint(transform.position).z;
			float z2 = Camera.main.WorldToViewportPoint(transform.parent.position).z;
			float scale = z1 / z2;
			FitChild(Mathf.Pow(scale,1));
		}
		catch{}
	
		if(didChange == false)
		{
			if(MonoBehaviorSingletonCarrier.instance.ChineseMode)
			{
				ChangeImage();
			}
		}
	}

	void ChangeImage()
	{
		didChange = true;
		// changeUIs and changeSprites are paired by index, and null image slots are skipped.
		for(int i =0; i < changeUIs.Count;i++)
		{
			if(changeUIs[i]!=null)
			{
				changeUIs[i].sprite = changeSprites[i];
			}
		}
	}

    void FitChild(float scale)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).GetComponent<UI_ViewFit_Image > ().CheckScale();
            transform.GetChild(i).localScale *= scale;
        }
    }

    public void Show_Buy_Tip(Shop_Iterm iterm)
    {

		// When tryUesGold returns false, the confirm dialog is skipped and the get-coin tip shows
		// instead.
		if(GameDataManager.instance.tryUesGold(iterm.price))
		{
			ShowBuyTip(iterm);
		}
		else
		{
			ShowGetCoin();
		}
    }

	void ShowBuyTip(Shop_Iterm iterm)
	{
		PopUP(tip_Buy);
		if(MonoBehaviorSingletonCarrier.instance.ChineseMode)
		{
			tip_C.enabled = true;
			tip_E.enabled = false;
			tip_C.fontSize = 66;
			tip_C.text = "确定购买'" + iterm.Name_C + "'";
			if(iterm.type == ItermType.Trick)
			{
				tip_C.text = "确定购买该动作";
			}
		}
		else
		{
			tip_C.enabled = false;
			tip_E.enabled = true;
			tip_E.text = "Do you want to spend \n" + iterm.price + " coins for unlocking \n" + iterm.Name_E;
			tip_E.fontSize = 54;
		}

		// Btn_Yes reads this stored item, so ShowBuyTip must run before it.
		currentIterm  = iterm;
	}
	public void Btn_Yes()
	{

		if(GameDataManager.instance.UseGold(currentIterm.price))
		{
			Debug.Log("Buy success");
			// BuySuccess runs before Check, so the item redraws in its bought state before the
			// dialog closes.
			currentIterm.BuySuccess();
			currentIterm.Check();
			PopDown(tip_Buy);
		}
		else
		{
			Debug.Log("Buy faild");
			ShowGetCoin();
		}

	}

	public void ShowGetCoin()
	{
		PopDown(tip_Buy);
		PopUP(tip_GetCoin);
	}

	public void Btn_ShowRate()
	{
		PopDown(tip_Rate);
		GSAdvertisement.instance.ShowAppRate();
	}

	public void Btn_ShowVideo()
	{
		PopDown(tip_GetCoin);
		GSAdvertisement.instance.AddVideoListener(GetReword);
		GSAdvertisement.instance.ShowRewardedVideo();
	}

	void GetReword(int gold)
	{
		GameDataManager.instance.AddGold(gold);
	}

	void Awake()
	{
		GSAdvertisement.instance.GoRate += ShowRateTip;
	}

	void OnDestroy()
	{
		GSAdvertisement.instance.GoRate -= ShowRateTip;
	}

	void ShowRateTip()
	{
		PopUP(tip_Rate);
	}

	public void ShowSaveTip()
	{
		PopUP(tip_Save);
	}

	public void Btn_Save()
	{
		GSAdvertisement.instance.AddVideoListener(SaveCallBack);
		GSAdvertisement.instance.ShowRewardedVideoWithOutRate();
	}

	public void SaveCallBack(int n)
	{
		PopDown(tip_Save);
		GameControll.instance.GameSave();
	}
	public void SaveCancle()
	{
		PopDown(tip_Save);
		UIManager.instance.currentPanel = UIManager.instance.GetPanelByType<SettlePanel>();
	}

	#region 弹窗
	public void PopUP(RectTransform obj)
	{
		obj.transform.gameObject.SetActive(true);
		obj.anchoredPosition = new Vector2(obj.anchoredPosition.x,0);

		ChangeClickMask();
	}

	public void PopDown(RectTransform obj)
	{
		obj.gameObject.SetActive(false);
		// Hidden tips are also moved 1500 units down, and PopUP resets y to 0; x is kept in both
		// cases.
		obj.anchoredPosition = new Vector2(obj.anchoredPosition.x,-1500);
	
		ChangeClickMask();
	}

	public void ChangeClickMask()
	{
		bool isShow = false;

		// The loop stops at the first active child. If no child is active, or there are no
		// children, the mask is hidden.
		for(int i =0; i < transform.childCount;i++)
		{
			isShow = transform.GetChild(i).gameObject.activeSelf;

			if(isShow)
			{
				break;
			}
			else
			{
				continue;
			}
		}

		myImage.enabled = isShow;
	}
	#endregion
}
