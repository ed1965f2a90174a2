/*
 * Music player that loops either the menu track (clip 0) or the in-game track (clip 1).
 */
using UnityEngine;

public class BGMPlayer : AudioPlayer
{
    // Use this for initialization
    void Start()
    {
    }
    void PlayRamdonClip()
    {
        // The exclusive max minus one leaves the last clip out of the draw.
        int index = Random.Range(0, clips.Count - 1);
        PlayClipWithIndex(index, true);
    }
    public void Play_MuneBgm()
    {
        // Returns outside play mode, so edit-time calls play nothing.
        if (!Application.isPlaying)
        {
            return;
        }
        // Avoids restarting the menu track when it is already the loaded clip.
        if (myAudio.clip == clips[0])
        {
            return;
        }
        PlayClipWithIndex(0, true);
    }
    public void Play_GroundBgm()
    {
        PlayClipWithIndex(1, true);
    }
}
