/*
 * Ground shop item that fills its card from its ownership state. Check loads the names once, runs
 * the base ownership check, sets the background by ID, and then shows either the name bar with
 * per-ground best scores or the lock mask with the price.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public class Shop_Iterm_Ground : Shop_Iterm
{
    [Header("场景商店的UI")]
    public Image Bg;
    public List<Sprite> BGSprites;
    public Image goldbar;
    public Text goldBarText;
    public Image nameBar;
    public Sprite NameBarSpriteE;
    public Sprite NameBarSpriteC;
    public Text nameBarText;
    public Sprite barLock;
    public Sprite barUnLock;
    public GameObject lockMask;

    public Image selectImg;
    public Sprite selectImg_Sprite;
    public Sprite unSelectImg_Sprite;

    public Text recored;

    /// <summary>
    /// checkData makes the name lookup run once. base.Check must run before didBuy and didSelect
    /// are read. An unowned item always shows the unselected sprite.
    /// </summary>
    public override void Check()
    {
        if (!checkData)
        {
            checkData = true;
            Name_E = (ItermData.instance.Name_Ground_E[itermID]);
            Name_C = (ItermData.instance.Name_Ground_C[itermID]);
        }
        base.Check();
        Bg.sprite = BGSprites[itermID];

        if (didBuy)
        {
            ShowNameBar();
            lockMask.SetActive(false);
            if (didSelect)
            {
                selectImg.sprite = selectImg_Sprite;
            }
            else
            {
                selectImg.sprite = unSelectImg_Sprite;
            }
        }
        else
        {
            lockMask.SetActive(true);
            selectImg.sprite = unSelectImg_Sprite;
            SHowGoldBar();
        }
    }

    void ShowNameBar()
    {
        goldbar.gameObject.SetActive(false);
        nameBar.gameObject.SetActive(true);
        // The name comes from the name-bar sprite, so the text is turned off.
        nameBarText.enabled = false;

        if (MonoBehaviorSingletonCarrier.instance.ChineseMode)
        {
            nameBar.sprite = NameBarSpriteC;
            recored.text = "翻转数:" + GameDataManager.instance.GetBestScore_TotalFlips(itermID) + "    跳跃数:" + GameDataManager.instance.GetBestScore_JumpTimes(itermID);
        }
        else
        {
            nameBar.sprite = NameBarSpriteE;
            recored.text = "Flips:" + GameDataManager.instance.GetBestScore_TotalFlips(itermID) + "    Jumps:" + GameDataManager.instance.GetBestScore_JumpTimes(itermID);
        }
    }

    /// <summary>
    /// Clears the record line so an unowned ground shows no scores.
    /// </summary>
    void SHowGoldBar()
    {
        nameBar.gameObject.SetActive(false);
        goldbar.gameObject.SetActive(true);
        goldBarText.text = price.ToString();
        recored.text = string.Empty;
    }
}
