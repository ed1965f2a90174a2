/*
 * Sound-effect player: it picks the water-entry splash from the jump result and plays fixed clips
 * for buttons, toggles, hits and coins.
 */
using UnityEngine;

public class SoundFxPlayer : AudioPlayer
{
    public void PlayClip_PlayIntoWater()
    {
        // Later checks override earlier ones, and the final comparisons rely on enum order:
        // results above S_Right use clip 4, results above P_Right use clip 3.
        int index = Random.Range(0, 4);
        if (JumpJudger.instance.jumpResult == JumpResult.F_Right)
        {
            // Int Random.Range(0, 1) always returns 0.
            index = Random.Range(0, 1);//竖直入场
        }
        if (JumpJudger.instance.jumpResult == JumpResult.F_Belly)
        {
            index = 2;
        }
        if (JumpJudger.instance.jumpResult > JumpResult.S_Right)
        {
            index = 4;
        }
        else if(JumpJudger.instance.jumpResult > JumpResult.P_Right)
        {
            index = 3;
        }
        PlayClipWithIndex(index);
    }

    public void PlayButtonClip()
    {
        // Button and both toggle sounds share clip 5.
        PlayClipWithIndex(5);
    }
    public void PlayToggleOff()
    {
        PlayClipWithIndex(5);
    }
    public void PlayToggleOn()
    {
        PlayClipWithIndex(5);
    }

    public void PlayHitClip()
    {
        // Picks clip 7 or 8.
        PlayRangeClip(7, 9);
    }
    public void playCoinClip()
    {
        // The restart guard keeps rapid pickups from cutting the coin sound off before 15% of it
        // has played.
        PlayClipAndCheckChange(clips[6]);
    }
}
