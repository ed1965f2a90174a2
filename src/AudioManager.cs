/*
 * Scene-bound hub holding the music, effects and announcer players; on Awake it applies the three
 * stored mute preferences.
 */
using UnityEngine;

public class AudioManager : BaseMonoBehaviorSceneSingleton<AudioManager>
{
    public BGMPlayer Bgm;
    public SoundFxPlayer soundFX;
    public AnnouncePlayer announcer;

    protected override void Awake()
    {
        base.Awake();
        ChekePlayerMute();
    }
    public void ChekePlayerMute()
    {
        // Preferences default to 1 (on); any other stored value mutes that player.
        Bgm.SetMute(PlayerPrefs.GetInt(StaticValue.GameSelect_Music, 1) != 1);
        soundFX.SetMute(PlayerPrefs.GetInt(StaticValue.GameSelect_SoundFx, 1) != 1);
        announcer.SetMute(PlayerPrefs.GetInt(StaticValue.GameSelect_Announcer, 1) != 1);
    }

    public void PlayHitClip()
    {
        soundFX.PlayHitClip();
        // A hit plays an effect and an announcer line at once on their separate sources.
        announcer.PlayHitClip();
    }
    public void SetBGM(bool mute)
    {
        Bgm.SetMute(mute);
    }
    public bool ReturnBGMState()
    {
        // Returns true when music is turned off in preferences, not the live mute state.
        return (PlayerPrefs.GetInt(StaticValue.GameSelect_Music, 1) != 1);
    }
}
