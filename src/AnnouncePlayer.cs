/*
 * Plays announcer voice lines on the shared `AudioPlayer` source, choosing a random clip within
 * fixed index bands for game results and hits.
 */
using System.Collections.Generic;
using UnityEngine;

public class AnnouncePlayer : AudioPlayer
{
    public List<AudioClip> AnnouceClips;
    public List<AudioClip> newAnnouceClips;
    /// <summary>
    /// 0 太差， 1 一般。2 好，3 vinglion
    /// </summary>
    /// <param name="index"></param>
    public void PlayGameResult(int index)
    {
        // The int overload of Random.Range excludes its max, so index 1 picks clip 3, 4 or 5;
        // rounding leaves it unchanged.
        index = Mathf.RoundToInt(Random.Range(index * 3, (index + 1) * 3));
        myAudio.clip = clips[index];
        myAudio.Play();
    }
    public void PlayNewGameResult(bool succuss)
    {
        if (succuss)
        {
            // Success picks clips 0–3 at random, failure always clip 4; hit lines use clips 5–7.
            PlayClip(newAnnouceClips[Random.Range(0, 4)], false);
        }
        else
            PlayClip(newAnnouceClips[4], false);
    }
    public void PlayHitClip()
    {
        PlayClip(newAnnouceClips[Random.Range(5, 8)], false);
    }

}
