/*
 * Base for the game's audio players: it lazily finds or adds one AudioSource and plays clips from
 * `clips` by name, by index, at random, or directly. Each play path stops the current sound first
 * except `PlayClipAndCheckChange`, which may let the same clip keep running.
 */
using System.Collections.Generic;
using UnityEngine;

public class AudioPlayer : MonoBehaviour
{
    public List<AudioClip> clips;
    private AudioSource _audio;
    /// <summary>
    /// Looks up an existing AudioSource first and adds one only if none is attached, then caches
    /// it.
    /// </summary>
    public AudioSource myAudio
    {
        get
        {
            if (_audio == null)
            {
                _audio = GetComponent<AudioSource>();
            }
            if (_audio == null)
            {
                _audio = gameObject.AddComponent<AudioSource>();
            }
            return _audio;
        }
    }
    // Use this for initialization
    void Start()
    {
    }
    /// <summary>
    /// Linear search; returns the first clip with a matching name, or null.
    /// </summary>
    AudioClip FindClipWhithName(string name)
    {
        for (int i = 0; i < clips.Count; i++)
        {
            if (clips[i].name == name)
            {
                return clips[i];
            }
        }
        return null;
    }
    bool SetClipWhithName(string name)
    {
        AudioClip clip = FindClipWhithName(name);
        if (clip == null)
        {
            return false;
        }
        myAudio.clip = clip;
        return true;
    }
    public void SetMute()
    {
        myAudio.mute = true;
    }
    public void SetMute(bool mute)
    {
        myAudio.mute = mute;
    }
    public void PlayClipWithName(string name, bool loop = false)
    {
        // Stopping before the lookup means an unknown name leaves the source silent.
        myAudio.Stop();
        if (SetClipWhithName(name))
        {
            myAudio.loop = loop;
            myAudio.Play();
        }
    }
    public void PlayClipWithIndex(int index, bool loop = false)
    {
        // Indexes at or beyond the list size are ignored without stopping current sound.
        if (clips.Count > index)
        {
            myAudio.Stop();
            myAudio.clip = clips[index];
            myAudio.loop = loop;
            myAudio.Play();
        }
    }
    public void PlayClipAndCheckChange(AudioClip clip)
    {
        // Same clip restarts only once more than 15% has played: with a 2 s clip, calls within the
        // first 0.3 s are ignored.
        if (myAudio.clip == clip)
        {
            if (myAudio.time > myAudio.clip.length * 0.15f)
            {
                myAudio.Play();
            }
        }
        else
        {
            myAudio.Stop();
            myAudio.clip = clip;
            myAudio.Play();
        }

    }
    public void PlayClip(AudioClip clip, bool loop = false)
    {
        myAudio.Stop();
        myAudio.clip = clip;
        myAudio.loop = loop;
        myAudio.Play();
    }
    public void PlayRangeClip()
    {
        // Int Random.Range excludes the max, so any index in the list can come up.
        int index = Random.Range(0, clips.Count);
        PlayClipWithIndex(index);
    }
    public void PlayRangeClip(int min, int max)
    {
        // `max` is exclusive: (7, 9) yields 7 or 8.
        int index = Random.Range(min, max);
        PlayClipWithIndex(index);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
