/*
 * Ignores ordinary messages: whitchState -1 shows its image and starts the countdown, and 0 cuts
 * that countdown short. When the countdown ends, early or after ShowTime, the tip hides and the
 * whole help finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UI_HelpIterm_Six : UI_HelpIterm
{
    bool isShowing=false;
    public override void Handle_GameEvent(HelpMsg msg)
    {
        Debug.Log("last msg"+msg.whitchState);
        if (msg.whitchState == -1)
        {
            ShowImg();
            StartCoroutine(ShowCountDown());
        }
        if (msg.whitchState == 0)
        {
            isShowing = false;
        }
    }

    public override IEnumerator ShowCountDown()
    {
        float timeStamp = Time.time;
        isShowing = true;
        while (Time.time - timeStamp < ShowTime&&isShowing)
        {
            yield return null;
        }
        Hide();
        GetComponentInParent<UI_Help>().FiniShow();
    }
}
