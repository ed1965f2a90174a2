/*
 * Base help tip: an Image shown by enabling it, switched to the English sprite when Chinese mode
 * is off, and hidden by disabling it. By default any game message advances the chain: the tip
 * hides, sets the parent UI_Help's current tip to nextTip, and shows that tip or finishes the help
 * when there is none. Subclasses override the message handler to choose which messages advance.
 * Helpers pause, resume or slow the global time scale.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 帮助文档 添加了组件但未添加子集，开始标识为GameObject处于非可见状态
/// </summary>
[RequireComponent(typeof(Image))]
public class UI_HelpIterm : MonoBehaviour
{

    public Sprite UI_E;

    public float ShowTime;
    public UI_HelpIterm nextTip;

    /// <summary>
    /// 直接显示
    /// </summary>
    public virtual void Show()
    {
        Debug.Log("show" + gameObject.name);
        ShowImg();
    }

    public void ShowImg()
    {
        GetComponent<Image>().enabled = true;
        if (!MonoBehaviorSingletonCarrier.instance.ChineseMode)
        {
            GetComponent<Image>().sprite = UI_E;
            // Resizes to the English sprite's pixel size; in Chinese mode the assigned sprite and
            // size stay.
            GetComponent<Image>().SetNativeSize();
        }
    }

    public void TimePause()
    {
        Time.timeScale = 0;
    }

    public void TimeCotinue()
    {
        Time.timeScale = 1;
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public virtual void Hide()
    {
        GetComponent<Image>().enabled = false;
    }
    /// <summary>
    /// 接受游戏事件 
    /// </summary>
    /// <param name="msg"></param>
    public virtual void Handle_GameEvent(HelpMsg msg)
    {
        Call_NextTip();
    }
    /// <summary>
    /// 关闭这一个帮助面板，转向下一个
    /// </summary>
    public virtual void Call_NextTip()
    {
        Hide();
        // Always moves the parent UI_Help to the next tip, so a null nextTip ends the help.
        GetComponentInParent<UI_Help>().currentTip = nextTip;
        if (nextTip != null)
        {
            nextTip.Show();
        }
        else
        {
            GetComponentInParent<UI_Help>().FiniShow();
        }
    }

    public void TimeBeComeSlow(float targetTimeScale)
    {
        Time.timeScale = targetTimeScale;
    }

    public void TimeBeComeSlow(float targetTimeScale, float duringTime)
    {
        StartCoroutine(SlowTime(targetTimeScale, duringTime));
    }

    IEnumerator SlowTime(float targetTimeScale, float duringTime)
    {
        float changTime = 0;
        while (changTime < duringTime)
        {
            yield return new WaitForFixedUpdate();
            changTime += Time.deltaTime;
            // Lowers timeScale linearly from 1 to the target; e.g. target 0.2 over 1 s gives 0.6
            // halfway.
            Time.timeScale = 1 - (changTime / duringTime) * (1f - targetTimeScale);
        }
    }

    /// <summary>
    /// 当前帮助的显示时间
    /// </summary>
    /// <returns></returns>
    public virtual IEnumerator ShowCountDown()
    {
        float timeStamp = Time.time;
        // Time.time is scaled, so a zero timeScale stops this countdown.
        while (Time.time - timeStamp < ShowTime)
        {
            yield return null;
        }
        Call_NextTip();
    }
}
