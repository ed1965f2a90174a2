/*
 * Advances only on a press message whose whitchState is 0.
 */
using UnityEngine;

public class UI_Help_One : UI_HelpIterm
{
    public override void Handle_GameEvent(HelpMsg msg)
    {
        if (!msg.isButtonUp && msg.whitchState == 0)
        {
            base.Handle_GameEvent(msg);
        }
    }
}
