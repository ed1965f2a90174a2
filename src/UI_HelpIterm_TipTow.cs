/*
 * Stays for ShowTime seconds of scaled time whatever game messages arrive, then advances to the
 * next tip. Showing also sets the player's contexIsActive to false, which OnSkyState.Enter sets
 * back to true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UI_HelpIterm_TipTow : UI_HelpIterm
{
    float _showedTime;
    bool didHandle=true;
    public override void Show()
    {
        base.Show();
        PlayerControll.instance.player.GetComponent<BasePlayerContext>().contexIsActive = false;
        StartCoroutine(Stay());
    }

    public override void Handle_GameEvent(HelpMsg msg)
    {

    }

    IEnumerator Stay()
    {
        _showedTime = 0;
        didHandle = false;
        while (_showedTime < ShowTime)
        {
            yield return null;
            _showedTime += Time.deltaTime;
        }
        if (!didHandle)
        {
            didHandle = true;
            Call_NextTip();
        }
    }
}
