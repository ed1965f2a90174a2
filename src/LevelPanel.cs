/*
 * Opens the level list after moving the camera, refreshing the level items and fitting the screen.
 */
using UnityEngine;

public class LevelPanel : BasePanel {

    public override void Open()
    {
        base.Open();
        CameraFollow.instance.GoMainMuneMove();
        GetComponentInChildren<UI_Level_ItermCreater>().Check();
        Fit_ExternScree();
        backPanel = manager.GetPanelByType<MainPanel>();
    }
}
