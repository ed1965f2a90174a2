/*
 * A shop panel: opening it makes the gold counter clickable, closing turns that off again, and
 * CheckIterm redraws every child shop item and then shows a banner ad.
 */
using UnityEngine;

public class ShopPanel : BasePanel 
{
    protected virtual void CheckIterm()
    {
		Shop_Iterm[] iterms = transform.GetComponentsInChildren<Shop_Iterm>();
		for(int i =0; i < iterms.Length;i++)
		{
			iterms[i].Check();
		}
		GSAdvertisement.instance.ShowAdmobBar();
    }

	public override void Open()
	{
		base.Open();
		ShowGold.instance.ActClick();
	}

	public override void Close()
	{
		base.Close();
		ShowGold.instance.DisableClick();
	}

}
