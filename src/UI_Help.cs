/*
 * Runs a chain of help tips fed by gameplay messages. Check reads the first-play flag, defaulting
 * to showing, and stores it as off so later runs start hidden; Btn_Help flips the flag's sign.
 * Showing for the first time subscribes to GameControll's help event and shows tips[0]; each
 * HelpMsg goes to the current tip, which may advance to its nextTip. FiniShow hides every tip,
 * unsubscribes and turns help off, and OnDisable runs it.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 消息
/// </summary>
public class HelpMsg
{
    /// <summary>
    /// 操作类型 true：释放 false 按下
    /// </summary>
    public bool isButtonUp;
    /// <summary>
    /// Message source: OnSkyState sends 1 and OnWaterState sends 2; tips also test 0 and -1.
    /// </summary>
    public int whitchState;
    public HelpMsg(bool isButtonUp, int whitchState)
    {
        this.isButtonUp = isButtonUp;
        this.whitchState = whitchState;
    }
}

/// <summary>
/// 帮助生成，作为Handler
/// </summary>
public class UI_Help : MonoBehaviour
{

    private int _showHelp = -1;

    public List<UI_HelpIterm> tips;

    public UI_HelpIterm currentTip;
    private bool isShowing = false;

    public void Check()
    {
        _showHelp = PlayerPrefs.GetInt(StaticValue.GameData_FirstPlay, 1);
        PlayerPrefs.SetInt(StaticValue.GameData_FirstPlay, -1);
        ShowOrHide();
    }

    public void ShowOrHide()
    {
        if (_showHelp > 0)
        {
            Debug.Log("开始一个帮助");
            if (!isShowing)
            {
                StartHelp();        //第一次没有显示时，开始显示帮助
            }
            else
            {
                //正在显示时，显示对应的帮助对象
                currentTip.Show();
            }

        }
        else
        {

            //没有帮助使用状态时，移除当前显示的帮助对象
            HideAll();
        }
    }
    public void Btn_Help()
    {
        // Negation flips between showing (positive) and hidden, e.g. -1 becomes 1 and back.
        _showHelp = _showHelp * (-1);
        ShowOrHide();
    }




    public void StartHelp()
    {
        HideAll();
        currentTip = tips[0];
        currentTip.Show();
        GameControll.instance.Game2UI_Help_Event += Handle_Game2UI_Help;
        isShowing = true;
    }

    /// <summary>
    /// 处理游戏消息传给UI的事件
    /// </summary>
    /// <param name="msg"></param>
    public void Handle_Game2UI_Help(HelpMsg msg)
    {
        if (currentTip != null)
        {
            Debug.Log("call handle help");
            currentTip.Handle_GameEvent(msg);
        }
    }

    public void HideAll()
    {
        for (int i = 0; i < tips.Count; i++)
        {
            tips[i].Hide();
        }
    }

    public void FiniShow()
    {
        Debug.Log("结束帮助");
        HideAll();
        GameControll.instance.Game2UI_Help_Event -= Handle_Game2UI_Help;
        _showHelp = -1;
        isShowing = false;
    }

    void OnDisable()
    {
        FiniShow();
    }
}
