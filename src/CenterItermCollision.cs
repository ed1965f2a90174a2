/*
 * On its first collision in challenge mode, reports the touch to `JumpJudger`, either setting a
 * flag before water contact or triggering the judge when water was touched under 0.5 s earlier.
 */
using UnityEngine;

public class CenterItermCollision : MonoBehaviour
{
    public bool didTouch = false;

    void OnCollisionEnter(Collision collision)
    {
        // Only the first collision counts until `didTouch` is reset elsewhere.
        if (didTouch == false)
        {
            didTouch = true;
            if (GameControll.instance.gameMode == GameMode.Challenge)
            {
                // A zero stamp means water has not been touched yet, so the touch is stored for
                // later judging.
                if (JumpJudger.instance.touchWaterTimeStamp == 0)
                {
                    JumpJudger.instance.TouchIterm = true;
                }
                else
                {
                    float time = Time.time - JumpJudger.instance.touchWaterTimeStamp;
                    // Example: water touched at 3.2 s and collision at 3.5 s gives 0.3, which
                    // triggers the judge; later collisions do nothing.
                    if (time < 0.5f)
                    {
                        JumpJudger.instance.Judger_ChallengeMode_TouchIterm_Trigger();
                    }
                    else
                    {

                    }
                }
            }

        }
    }
}
