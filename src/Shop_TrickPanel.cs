/*
 * Trick shop panel. Opening it refreshes the trick items with preview sprites and swaps images for
 * Chinese. Select_Trick saves the choice and applies it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;
public class Shop_TrickPanel : ShopPanel
{
    public List<Sprite> unLockPreviewSprites_Player1;
    public List<Sprite> lockPreviewSprites_Player1;
    public override void Open()
    {
        base.Open();

        AudioManager.instance.Bgm.Play_MuneBgm();

        CheckIterm();
        if ((!didChange || MonoBehaviorSingletonCarrier.instance.RealTimeCheckLanguage) && ChineseMode)
        {
            ChangeImg();
        }
        Fit_ExternScree();
    }

    /// <summary>
    /// Each item gets the unlocked preview list before its Check runs, and the banner ad is then
    /// shown.
    /// </summary>
    protected override void CheckIterm()
    {
        Shop_Iterm_Trick[] iterms = transform.GetComponentsInChildren<Shop_Iterm_Trick>();
        for (int i = 0; i < iterms.Length; i++)
        {
            iterms[i].unLockPreviewSprites = unLockPreviewSprites;
            iterms[i].Check();
        }

        GSAdvertisement.instance.ShowAdmobBar();

    }

    /// <summary>
    /// The choice is saved before Game_ChangeTrick, then the panel goes back.
    /// </summary>
    public void Select_Trick(int index)
    {
        PlayerPrefs.SetInt(StaticValue.GameChoose_ActID, index);
        GameControll.instance.Game_ChangeTrick();
        Btn_Back();
    }

    /// <summary>
    /// Both preview lists currently map to the Player1 lists.
    /// </summary>
    List<Sprite> unLockPreviewSprites { get { return unLockPreviewSprites_Player1; } }
    List<Sprite> lockPreviewSprites { get { return lockPreviewSprites_Player1; } }
}
