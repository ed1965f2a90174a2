/*
 * Advances only on an airborne press while its image is visible; a water message hides it and ends
 * the help.
 */
using UnityEngine;

public class UI_HelpIterm_Four : UI_HelpIterm
{
    public override void Handle_GameEvent(HelpMsg msg)
    {
        if (!msg.isButtonUp && msg.whitchState == 1 && GetComponent<UnityEngine.UI.Image>().enabled)
        {
            base.Handle_GameEvent(msg);
        }
        if (msg.whitchState == 2)
        {
            Hide();
            GetComponentInParent<UI_Help>().FiniShow();
        }
    }
}
