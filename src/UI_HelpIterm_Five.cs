/*
 * Advances on a button release from the airborne state, then hides the following tip again; any
 * water message finishes the whole help.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_HelpIterm_Five : UI_HelpIterm
{
    public override void Handle_GameEvent(HelpMsg msg)
    {
        if (msg.isButtonUp && msg.whitchState == 1)
        {
            base.Handle_GameEvent(msg);
            nextTip.Hide();

        }
        else if (msg.whitchState == 2)
        {
            GetComponentInParent<UI_Help>().FiniShow();
        }



    }

    public override void Show()
    {
        base.Show();
    }
}
