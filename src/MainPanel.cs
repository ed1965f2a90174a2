/*
 * Runs the main menu panel. Open fades the panel in, starts menu music, applies the Chinese images
 * when the shared language rule asks for it, moves the camera and shows a banner ad. The buttons
 * set GameControll.gameMode and switch manager.currentPanel. The exit dialog trades the banner for
 * a rectangle ad and back.
 */
using UnityEngine;

public class MainPanel : BasePanel {

    public GameObject exitPanel;
    public override void Open()
    {
        base.Open();
        // Errors from the fade-in or the camera move are logged and swallowed, so the rest of Open
        // still runs.
        try
        {
            GetComponent<PanelAnimatorControll>().FadeIn();
        }
        catch
        {
            Debug.Log(22222);
        }
        AudioManager.instance.Bgm.Play_MuneBgm();
        // Same rule as elsewhere: in Chinese mode, once, or on every open with realtime checking.
        if((!didChange || MonoBehaviorSingletonCarrier.instance.RealTimeCheckLanguage) && ChineseMode)
        {
            ChangeImg();
        }
        exitPanel.SetActive(false);
        try
        {
            CameraFollow.instance.GoMainMuneMove();
        }
        catch
        {
            Debug.Log("动画调用出错");
        }
        Fit_ExternScree();
        GSAdvertisement.instance.ShowAdmobBar();
    }

    public void Btn_Play()
    {
        GSAdvertisement.instance.FlurryLogEvent(100);
        // The mode is set before the panel switch because GamePanel.Open reads gameMode to choose
        // its sub-interface.
        GameControll.instance.gameMode = GameMode.Normal;
        manager.currentPanel = manager.GetPanelByType<GamePanel>();
        GameControll.instance.Game_Start();
    }

    public void Btn_PlaySeconModel()
    {
        GSAdvertisement.instance.FlurryLogEvent(200);
        GameControll.instance.gameMode = GameMode.Challenge;
        manager.currentPanel = manager.GetPanelByType<LevelPanel>();
        // LevelPanel.Open also sets its back panel to MainPanel itself.
        manager.currentPanel.backPanel =this;
    }

    public void Btn_SelectGround()
    {
    }

    public void Btn_SelectPlayer()
    {
    }

    public void Btn_Select()
    {
    }
    public void ShowExit()
    {
        // The banner and rectangle ads are swapped here, and HideExit swaps them back.
        exitPanel.SetActive(true);
        GSAdvertisement.instance.HideAdmobBar();
        GSAdvertisement.instance.ShowRectAdmob();
    }

    public void HideExit()
    {
        exitPanel.SetActive(false);
        GSAdvertisement.instance.ShowAdmobBar();
        GSAdvertisement.instance.HideRectAdmob();

    }

    public void GameExit()
    {
        Application.Quit();
    }

    public void GoEditor()
    {
        manager.currentPanel = manager.GetPanelByType<EditorPanel>();
        manager.currentPanel.backPanel = this;
    }
}
