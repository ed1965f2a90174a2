/*
 * Runs the in-game UI: it shows or hides the normal or challenge sub-interface, reacts to the
 * judge's verdict on each jump, and decides what happens after it. Open subscribes to first-touch
 * and prepare-jump events from GameControll and to JumpJudger's judge-over event, and Close
 * removes the same handlers. On a verdict, ShowJumpResult picks a sprite, shows the success or
 * failure group, and schedules ShowGameReult with Invoke. ShowGameReult then either calls the next
 * jump or ends the run through a save prompt or the settle panel. The exit dialog pauses and
 * resumes the game through GameControll.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GamePanel : BasePanel {

    [Header("跳水结果UI")]
    public GameObject jumpResultGroup_Success;
    public GameObject jumpResultGroup_Faile;
    public Image jumpResult_Success;
    public Image jumpResult_Faile;
    public List<Sprite> resultSprites;
    public List<Sprite> resultSprites_C;

    public Text jumpSult_jumpScore_Entry;  //入水
    public Text jumpSult_jumpScore_Flips;  //翻转

    /// <summary>
    /// Holds the latest verdict as an int; it is both an index into the sprite lists and the value
    /// that ShowGameReult compares against JumpResult.S_Ok.
    /// </summary>
    private int jumpResultID;


    [Space(10)]
    public GameObject ChallengeMode;

    public Button exitButton;

    public Text helpTip;

    #region 跳水结果展示

    /// <summary>
    /// Each sprite list needs an entry at every verdict index, and at index 4. The delay before
    /// ShowGameReult is 2 seconds when results are shown and 1 second otherwise.
    /// </summary>
    public void ShowJumpResult()
    {
        exitButton.gameObject.SetActive(false);
        jumpResultID = (int)JumpJudger.instance.jumpResult;
        // The default is 1, so results are shown until this preference is set to another value.
        if (PlayerPrefs.GetInt(StaticValue.GameSelect_JumpResult, 1) == 1)
        {
            // Even on failure the sprite goes into jumpResult_Success, because
            // ShowJumpResult_Faile copies it from there.
            if(ChineseMode)
            {
                jumpResult_Success.sprite = resultSprites_C[jumpResultID];
            }
            else
            {
                jumpResult_Success.sprite = resultSprites[jumpResultID];
            }
            
            jumpResult_Success.SetNativeSize();
            // Success means a verdict at or above S_Ok, so this depends on the order of the
            // JumpResult values.
            if (jumpResultID >= (int)JumpResult.S_Ok)
            {
                // A success with a grade of 0 shows the sprite at index 4 in the failure group.
                // jumpResultID keeps its success value, so the announcer and ShowGameReult still
                // take the success path.
                if(JumpJudger.instance.grad==0)
                {
                    Debug.Log("fuck");
                    if (ChineseMode)
                    {
                        jumpResult_Success.sprite = resultSprites_C[4];
                    }
                    else
                    {
                        jumpResult_Success.sprite = resultSprites[4];
                    }
                    ShowJumpResult_Faile();
                }
                else
                {
                    ShowJumpResult_Success();
                    // Concatenating with an empty string turns the numbers into text.
                    jumpSult_jumpScore_Entry.text = JumpJudger.instance.grad + string.Empty;
                    jumpSult_jumpScore_Flips.text = JumpJudger.instance.flips + string.Empty;
                }
            }
            else
            {
                ShowJumpResult_Faile();
            }
            CameraFollow.instance.StopFollow();
            // Invoke looks the method up by name, so this string must match ShowGameReult's
            // spelling exactly.
            Invoke("ShowGameReult",2);
        }
        else
        {
            Invoke("ShowGameReult", 1);
        }

        // The announcer plays whether or not the result graphic is shown.
        if (jumpResultID >= (int)JumpResult.S_Ok)
        {
            AudioManager.instance.announcer.PlayNewGameResult(true);
        }
        else
        {
            AudioManager.instance.announcer.PlayNewGameResult(false);
        }
    }

    void ShowJumpResult_Success()
    {
        jumpResultGroup_Success.SetActive(true);
        jumpResultGroup_Faile.SetActive(false);
    }

    void HideJumpResult()
    {
        jumpResultGroup_Success.SetActive(false);
        jumpResultGroup_Faile.SetActive(false);
    }
    void ShowJumpResult_Faile()
    {
        // This copies the sprite that ShowJumpResult already placed on the success image, so it
        // must run after that assignment.
        jumpResult_Faile.sprite = jumpResult_Success.sprite;
        jumpResult_Faile.SetNativeSize();
        jumpResultGroup_Success.SetActive(false);
        jumpResultGroup_Faile.SetActive(true);
        ShowHelpTip();
    }

    /// <summary>
    /// Only the two tucking failures get a hint. The text and font are set together so the font
    /// matches the language, and for any other verdict the hint is hidden.
    /// </summary>
    void ShowHelpTip()
    {
        if (jumpResultID == (int)JumpResult.F_DidNotTuck || jumpResultID == (int)JumpResult.F_StillTucking)
        {
            helpTip.enabled = true;
            if(jumpResultID == (int)JumpResult.F_DidNotTuck)
            {
                if(ChineseMode)
                {
                    helpTip.text = "至少完成一次屈体动作!";
                    helpTip.font = UIManager.instance.fontC;
                }
                else
                {
                    helpTip.text = "Press and release at once!";
                    helpTip.font = UIManager.instance.fontE;
                }
            }
            else
            {
                if(ChineseMode)
                {
                    helpTip.text = "入水前松开手指!";
                   helpTip.font = UIManager.instance.fontC;
                }
                else
                {
                    helpTip.text = "Release your finger!";
                    helpTip.font = UIManager.instance.fontE;
                }
            }
        }
        else
        {
            helpTip.enabled = false;
        }
    }

    /// <summary>
    /// The sequence is created lazily by ResetJumpsult. JumpResultScale records the success image's
    /// x scale on that first call, and all later tweens scale from that base.
    /// </summary>
    Sequence mySequence;
    float JumpResultScale;
    void ShowSuccessTween()
    {
        ResetJumpsult();
        // Loops forever as a yoyo between the base scale and 1.2 times it, 0.2 seconds each way.
        mySequence.Append(jumpResult_Success.transform.DOScale(new Vector3(1.2f, 1.2f, 1) * JumpResultScale, 0.2f).SetEase(Ease.InOutSine)).SetLoops(-1, LoopType.Yoyo);
        mySequence.Play();
    }

    void ShowFaileTween()
    {
        ResetJumpsult();
        jumpResult_Faile.rectTransform.rotation = Quaternion.Euler(new Vector3(0, 0, 7.5f));
        // Starting at +7.5 degrees and yoyoing to -7.5 degrees swings the image through 15 degrees
        // every 0.2 seconds, while a second yoyo pulses the scale to 1.1 times the base.
        jumpResult_Faile.rectTransform.DORotate(new Vector3(0, 0, -7.5f), 0.2f).SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo);
        jumpResult_Faile.transform.DOScale(new Vector3(1.1f, 1.1f, 1) * JumpResultScale, 0.4f).SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo);
    }

    /// <summary>
    /// The first call creates the sequence and captures the base scale. Later calls kill the old
    /// sequence without completing it and start a new one. Either way, the success image returns to
    /// its base scale, a zero anchored position and no rotation.
    /// </summary>
    void ResetJumpsult()
    {
        if (mySequence == null)
        {
            mySequence = DOTween.Sequence();//创建序列动画
            JumpResultScale = jumpResult_Success.rectTransform.localScale.x;
        }
        else
        {
            mySequence.Kill(false);
            mySequence = DOTween.Sequence();//创建序列动画
        }
        jumpResult_Success.rectTransform.localScale = Vector3.one * JumpResultScale;
        jumpResult_Success.rectTransform.anchoredPosition = Vector2.zero;
        jumpResult_Success.rectTransform.rotation = Quaternion.Euler(Vector3.zero);
    }
    #endregion

    private void ShowGameReult()
    {
        exitButton.gameObject.SetActive(true);
        HideJumpResult();
        // If the panel was disabled or closed before the delayed call fired, it stops after
        // restoring the exit button and hiding the results.
        if (!isActiveAndEnabled)
        {
            return;
        }
        if (GameControll.instance.gameMode == GameMode.Normal)
        {
            if (jumpResultID < (int)JumpResult.S_Ok)
            {
                ShowSettleWihtSave();
                GameControll.instance.OnGame2UI_GameOver_Event();
            }
            else
            {
                GameControll.instance.Game_NextJump();
            }
        }
        else
        {
            // Failure is handled the same way as in normal mode; only a success also checks the
            // level targets.
            if (jumpResultID < (int)JumpResult.S_Ok)
            {
                ShowSettleWihtSave();
                GameControll.instance.OnGame2UI_GameOver_Event();
            }
            else
            {   
                //挑战模式下的成功判断
                if (ChallengeModeGetResult())
                {
                    //条件达成
                    ShowSettle();
                    GameControll.instance.OnGame2UI_GameOver_Event();
                }
                else
                {
                    GameControll.instance.Game_NextJump();
                }
            }
        }
    }

    bool ChallengeModeGetResult()
    {
        // Uses the first UI_LevelTargets found on this panel or its children.
        return GetComponentInChildren<UI_LevelTargets>().CheckFinish();
    }

    void ShowSettle()
    {
        manager.currentPanel = manager.GetPanelByType<SettlePanel>();
    }

    void ShowSettleWihtSave()
    {
        // When CallSave returns true, a save prompt is shown and the settle panel is not opened
        // here.
        if(!GameControll.instance.CallSave())
        {
            manager.currentPanel = manager.GetPanelByType<SettlePanel>();
        }
        else
        {
            UIManager.instance.tipPanel.ShowSaveTip();
        }
    }

    [Header("退出界面UI")]
    public GameObject Exit;
    public void Btn_Exit()
    {
        Exit.SetActive(true);
        GameControll.instance.Game_Pause();
        musicButton1.Check();
        musicButton2.Check();
        // Compares exact types, so the help button is visible only when the current state is
        // OnGroundState itself and not a subclass.
        if (PlayerControll.instance.player.GetComponent<BasePlayerContext>().currentState.GetType() != typeof(OnGroundState))
        {
            helpBtn.GetComponent<Image>().enabled = false;
        }
        else
        {
            helpBtn.GetComponent<Image>().enabled = true;
        }
    }

    public void Btn_Exit_Cancel()
    {
        Exit.SetActive(false);
        GameControll.instance.Game_Continue();
    }

    /// <summary>
    /// Normal mode returns to the main menu and challenge mode to the level list. The panel is
    /// switched before GameControll.GameExit runs.
    /// </summary>
    public void Btn_Exit_Sure()
    {
        Exit.SetActive(false);
        if (GameControll.instance.gameMode == GameMode.Normal)
        {
            manager.currentPanel = manager.GetPanelByType<MainPanel>();
        }
        else
        {
            manager.currentPanel = manager.GetPanelByType<LevelPanel>();
        }
        GameControll.instance.GameExit();
    }

    public void Btn_Exit_Help()
    {
        Exit.SetActive(false);
        // Resumes the game before opening help, so the help tips run on a live game.
        GameControll.instance.Game_Continue();
        help.Btn_Help();
    }

    #region 招式提示
    [Space(10)]
    public GameObject NormalMode;
    #endregion

    public void HidePrepare_FirstTouchHandler()
    {
        if (GameControll.instance.gameMode == GameMode.Normal)
        {
            NormalMode.GetComponent<UI_NormalMode>().HidePrePare();
        }
        else
        {   
            ChallengeMode.GetComponent<UI_ChallengeControll>().HidePrePare();
        }
    }

    public void ShowPrepare_JumpPrepare()
    {//进入跳跃预备时显示
        if (GameControll.instance.gameMode == GameMode.Normal)
        {
            NormalMode.GetComponent<UI_NormalMode>().ShowPrePare();
        }
        else
        {   
            ChallengeMode.GetComponent<UI_ChallengeControll>().ShowPrePare();
        }
    }

    public GameObject Gold;

   

    public GameMusicEffect musicButton1;
    public GameMusicEffect musicButton2;
    public GameObject helpBtn;

    public UI_Help help;

    /// <summary>
    /// Each Open adds event handlers that only Close removes, so an Open without a matching Close
    /// would subscribe ShowJumpResult twice.
    /// </summary>
    public override void Open()
    {
        base.Open();
        // The gold display is hidden during play, and Close shows it again.
        Gold.SetActive(false);
        AudioManager.instance.Bgm.Play_GroundBgm();
        if (GameControll.instance.gameMode == GameMode.Normal)
        {
            NormalMode.SetActive(true);
            ChallengeMode.SetActive(false);
        }
        else
        {
            NormalMode.SetActive(false);
            ChallengeMode.SetActive(true);
        }
        GameControll.instance.Game2UI_Handler_FirstTouchDown += HidePrepare_FirstTouchHandler;
        GameControll.instance.Game2UI_Handler_PrepareJump += ShowPrepare_JumpPrepare;
        JumpJudger.instance.Game2UI_JudgeOver_Event += ShowJumpResult;

        // Chinese mode swaps in the Chinese assets once, or on every open with realtime checking.
        if ((!didChange || MonoBehaviorSingletonCarrier.instance.RealTimeCheckLanguage) && ChineseMode)
        {
            ChangeImg();

            // changString_C is read in step with changeText, so it needs at least as many entries.
            for(int i = 0; i< changeText.Count; i++)
            {
                changeText[i].text = changString_C[i];
                changeText[i].font = UIManager.instance.fontC;
            }
        }

        Fit_ExternScree();

        help.Check();

        HideJumpResult();

        GSAdvertisement.instance.HideAdmobBar();
    }

    public List<Text> changeText;

    public List<string> changString_C;
    public override void Close()
    {
        base.Close();
        Gold.SetActive(true);
        GameControll.instance.Game2UI_Handler_FirstTouchDown -= HidePrepare_FirstTouchHandler;
        GameControll.instance.Game2UI_Handler_PrepareJump -= ShowPrepare_JumpPrepare;
        JumpJudger.instance.Game2UI_JudgeOver_Event -= ShowJumpResult;
    }

}
