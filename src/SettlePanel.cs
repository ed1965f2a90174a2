/*
 * Shows the end-of-run results screen for Normal and Challenge modes and pays out the gold. Open
 * first picks the English or Chinese coin labels for the current mode, then fills that mode's
 * panel. Those methods save new best scores, add the collision coins and flip coins to the
 * player's gold, and show the double button only when flip coins were earned. flipCoins is shared
 * with the rewarded-video callback, which grants the flip coins a second time. The buttons send
 * the panel manager to the main, level or game panel.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections.Generic;

public class SettlePanel : BasePanel
{
    #region 普通模式
    [Header("普通模式的结算UI")]
    public GameObject normalScorePanel;
    public Text text_JumpTimes;
    public Text text_BestJumpTimes;
    public Text text_TotalFlips;
    public Text text_BestTotalFlips;
    /// <summary>
    /// Points to either the _E or the _C label. It is set by NormalChangeGoldeContext before
    /// ShowNomalModeSettle writes to it.
    /// </summary>
    Text text_CoinFromCollision;
    Text text_CoinFromFlips;
    public Text text_CoinFromCollision_E;
    public Text text_CoinFromFlips_E;
    public Text text_CoinFromCollision_C;
    public Text text_CoinFromFlips_C;
    public GameObject normalDoubleBtn;
    #endregion

    #region 挑战模式
    [Header("挑战模式的结算UI")]
    public GameObject chanllengeScorePanel;

    /// <summary>
    /// Set by ChallengeChangeGoldeContext to the label for the current language.
    /// </summary>
    Text Chanllenge_text_CoinFromCollision;
    Text Chanllenge_text_CoinFromFlips;
    public Text text_Ctextllenge_CoinFromCollision_E;
    public Text text_Ctextllenge_CoinFromFlips_E;
    public Text text_Ctextllenge_CoinFromCollision_C;
    public Text text_Ctextllenge_CoinFromFlips_C;
    public GameObject NextButton;
    public Image tittle;
    public List<Sprite> tittleSprites;
    public GameObject challengeDoubleBtn;
    #endregion

    /// <summary>
    /// Flip-coin payout of the last settle, kept for GetDouble.
    /// </summary>
    int flipCoins = 0;
    void Start()
    {
    }

    void Update()
    {
    }

    /// <summary>
    /// Clears the coin display before handing control to the main panel.
    /// </summary>
    public void Btn_GoMain()
    {
        CoinControll.instance.HideAll();
        manager.currentPanel = manager.GetPanelByType<MainPanel>();
    }

    public void Btn_GoLevel()
    {
        CoinControll.instance.HideAll();
        manager.currentPanel = manager.GetPanelByType<LevelPanel>();
    }

    /// <summary>
    /// The panel is switched before the game restarts, so the restart happens with GamePanel
    /// current.
    /// </summary>
    public void Btn_Restart()
    {
        manager.currentPanel = manager.GetPanelByType<GamePanel>();
        GameControll.instance.Game_ReStart();
    }

    public override void Open()
    {
        base.Open();

        AudioManager.instance.Bgm.Play_MuneBgm();

        // Swap images when Chinese is on and not yet swapped, or on every open while the carrier
        // asks for a language check.
        if ((!didChange || MonoBehaviorSingletonCarrier.instance.RealTimeCheckLanguage) && ChineseMode)
        {
            ChangeImg();
        }

        // The ChangeGoldeContext call must come first, because it picks the Text fields that the
        // Show method then fills.
        if (GameControll.instance.gameMode == GameMode.Normal)
        {
            NormalChangeGoldeContext();
            ShowNomalModeSettle();
        }
        else
        {
            ChallengeChangeGoldeContext();
            ShowChallengeModeSettle();
        }

        CameraFollow.instance.GoMainMuneMove();
        GSAdvertisement.instance.ShowAdmobIntertitial();
        GSAdvertisement.instance.ShowAdmobBar();
    }

    /// <summary>
    /// Hides both score panels so the next Open activates only the one for its mode.
    /// </summary>
    public override void Close()
    {
        base.Close();
        normalScorePanel.SetActive(false);
        chanllengeScorePanel.SetActive(false);
    }
    #region 普通模式
    /// <summary>
    /// Each best score is compared with the stored best. A higher value shows "New" with font 0 (or
    /// the Chinese text with font 1) and is saved. Otherwise the stored best is shown with font 2.
    /// Gold paid is getCoins plus flipCoins.
    /// </summary>
    void ShowNomalModeSettle()
    {
        normalScorePanel.SetActive(true);
        chanllengeScorePanel.SetActive(false);
        NextButton.SetActive(false);

        text_JumpTimes.text = GameControll.instance._posIndex.ToString();
        if (GameControll.instance._posIndex > GameDataManager.instance.GetBestScore_JumpTimes())
        {
            text_BestJumpTimes.text = "New";
            UIManager.instance.ChangeFont(text_BestJumpTimes, 0);
            if (ChineseMode)
            {
                text_BestJumpTimes.text = "新纪录";
                UIManager.instance.ChangeFont(text_BestJumpTimes, 1);
            }
            GameDataManager.instance.SetBestScore_JumpTimes(GameControll.instance._posIndex);
        }
        else
        {
            text_BestJumpTimes.text = GameDataManager.instance.GetBestScore_JumpTimes() + "";
            UIManager.instance.ChangeFont(text_BestJumpTimes, 2);
        }
        text_TotalFlips.text = GameControll.instance.totalFlips.ToString();
        if (GameControll.instance.totalFlips > GameDataManager.instance.GetBestScore_TotalFlips())
        {
            text_BestTotalFlips.text = "New";
            UIManager.instance.ChangeFont(text_BestTotalFlips, 0);
            if (ChineseMode)
            {
                text_BestTotalFlips.text = "新纪录";
                UIManager.instance.ChangeFont(text_BestTotalFlips, 1);
            }

            GameDataManager.instance.SetBestScore_TotalFlips(GameControll.instance.totalFlips);

        }
        else
        {
            text_BestTotalFlips.text = GameDataManager.instance.GetBestScore_TotalFlips() + "";
            UIManager.instance.ChangeFont(text_BestTotalFlips, 2);
        }
        text_CoinFromCollision.text = GameControll.instance.getCoins.ToString();
        flipCoins = GameControll.instance.GetEntryGolds();
        text_CoinFromFlips.text = flipCoins.ToString();
        GameDataManager.instance.AddGold(flipCoins + GameControll.instance.getCoins);
        if (flipCoins != 0)
        {
            normalDoubleBtn.SetActive(true);
        }
        else
        {
            normalDoubleBtn.SetActive(false);
        }
    }
    /// <summary>
    /// Hides the other language's label parents and shows the chosen ones, so only one set is
    /// visible.
    /// </summary>
    void NormalChangeGoldeContext()
    {
        if (ChineseMode)
        {
            text_CoinFromCollision = text_CoinFromCollision_C;
            text_CoinFromFlips = text_CoinFromFlips_C;
            text_CoinFromCollision_E.transform.parent.gameObject.SetActive(false);
            text_CoinFromFlips_E.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            text_CoinFromCollision = text_CoinFromCollision_E;
            text_CoinFromFlips = text_CoinFromFlips_E;
            text_CoinFromCollision_C.transform.parent.gameObject.SetActive(false);
            text_CoinFromFlips_C.transform.parent.gameObject.SetActive(false);
        }

        text_CoinFromCollision.transform.parent.gameObject.SetActive(true);
        text_CoinFromFlips.transform.parent.gameObject.SetActive(true);
    }
    #endregion
    #region 挑战模式
    /// <summary>
    /// In gold levels, the first clear of a level triples getCoins and sets a per-level PlayerPrefs
    /// flag. Later clears halve it, for example 10 becomes 5. The changed value is both shown and
    /// paid out.
    /// </summary>
    void ShowChallengeModeSettle()
    {
        normalScorePanel.SetActive(false);
        chanllengeScorePanel.SetActive(true);

        Fit_ExternScree();

        //显示钱币
        if (LevelData.instance.getLevelTarget().mode == LevelMode.gold)
        {
            if (PlayerPrefs.GetInt("pass gold scene" + LevelData.instance.chooseLevel, 0) == 0)
            {
                GameControll.instance.getCoins *= 3;
                PlayerPrefs.SetInt("pass gold scene" + LevelData.instance.chooseLevel, 1);
            }
            else
            {
                GameControll.instance.getCoins = Mathf.RoundToInt(GameControll.instance.getCoins * 0.5f);
            }
        }
        Chanllenge_text_CoinFromCollision.text = GameControll.instance.getCoins.ToString();
        flipCoins = GameControll.instance.GetEntryGolds();
        Chanllenge_text_CoinFromFlips.text = flipCoins.ToString();
        GameDataManager.instance.AddGold(flipCoins + GameControll.instance.getCoins);
        //next按钮
        if (LevelData.instance.GetLockStateByIndex(LevelData.instance.chooseLevel + 1))
        {
            NextButton.SetActive(true);
        }
        else
        {
            NextButton.SetActive(false);
        }
        //成绩文本变化
        if (LevelData.instance.levelDatas[LevelData.instance.chooseLevel].GetFinishCount() || LevelData.instance.levelDatas[LevelData.instance.chooseLevel].mode == LevelMode.gold)
        {
            //first comlite level
            tittle.sprite = tittleSprites[0];
            if (ChineseMode)
            {
                tittle.sprite = tittleSprites[1];
            }
        }
        else
        {
            //bate best score
            tittle.sprite = tittleSprites[2];
            if (ChineseMode)
            {
                tittle.sprite = tittleSprites[3];
            }
        }
        // The new sprites can differ in size, so the Image is resized to the sprite.
        tittle.SetNativeSize();
        if (flipCoins != 0)
        {
            challengeDoubleBtn.SetActive(true);
        }
        else
        {
            challengeDoubleBtn.SetActive(false);
        }
    }

    public void ChallengeChangeGoldeContext()
    {
        if (ChineseMode)
        {
            Chanllenge_text_CoinFromCollision = text_Ctextllenge_CoinFromCollision_C;
            Chanllenge_text_CoinFromFlips = text_Ctextllenge_CoinFromFlips_C;
            text_Ctextllenge_CoinFromCollision_E.transform.parent.gameObject.SetActive(false);
            text_Ctextllenge_CoinFromFlips_E.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            Chanllenge_text_CoinFromCollision = text_Ctextllenge_CoinFromCollision_E;
            Chanllenge_text_CoinFromFlips = text_Ctextllenge_CoinFromFlips_E;
            text_Ctextllenge_CoinFromCollision_C.transform.parent.gameObject.SetActive(false);
            text_Ctextllenge_CoinFromFlips_C.transform.parent.gameObject.SetActive(false);
        }

        Chanllenge_text_CoinFromCollision.transform.parent.gameObject.SetActive(true);
        Chanllenge_text_CoinFromFlips.transform.parent.gameObject.SetActive(true);
    }
    /// <summary>
    /// Moves to the next level and restarts, so the game loads the incremented chooseLevel.
    /// </summary>
    public void Btn_NextClick()
    {
        LevelData.instance.chooseLevel++;
        Btn_Restart();
    }
    #endregion
    #region 通用
    /// <summary>
    /// The listener is registered before the video is shown, so the reward can reach GetDouble.
    /// </summary>
    public void Btn_Double()
    {
        GSAdvertisement.instance.AddVideoListener(GetDouble);
        GSAdvertisement.instance.ShowRewardedVideoWithOutRate();
    }

    /// <summary>
    /// Pays flipCoins again on top of the amount settled on Open. For example, 15 flip coins become
    /// 30 in total, which matches the shown text. The button is then hidden so the reward is given
    /// once per settle.
    /// </summary>
    void GetDouble(int gold)
    {
        GameDataManager.instance.AddGold(flipCoins);
        if (GameControll.instance.gameMode == GameMode.Normal)
        {
            text_CoinFromFlips.text = (flipCoins * 2).ToString();
            normalDoubleBtn.SetActive(false);
        }
        else
        {
            Chanllenge_text_CoinFromFlips.text = (flipCoins * 2).ToString();
            challengeDoubleBtn.SetActive(false);
        }
    }
    #endregion
}
