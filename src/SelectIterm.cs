/*
 * Keeps one on/off game setting behind a toggle button and saves it in PlayerPrefs. On Start,
 * Check picks the PlayerPrefs key for selectName, reads the saved state and shows the matching
 * sprite, and only then is the click listener attached. A click flips the stored value, refreshes
 * the sprite, plays the toggle sound and, for the three audio settings, asks AudioManager to
 * recheck mute.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The stored value is 1 for on and -1 for off, and a missing key reads as 1, so every setting
/// starts on.
/// </summary>
public class SelectIterm : MonoBehaviour
{
    public SelectName selectName;
    public bool select;
    public Image selectImg;
    /// <summary>
    /// Empty until GetPlayerPrefsPath fills it. Check uses the empty value to fetch the key only
    /// once.
    /// </summary>
    protected string path = string.Empty;

    void Start()
    {
        Check();
        SetButtonClick();
    }

    void Update()
    {
    }

    /// <summary>
    /// The image falls back to the first child Image, which may be this object's own. select must
    /// be set before SetImag runs, since SetImag reads it.
    /// </summary>
    public void Check()
    {
        if (path == string.Empty)
            GetPlayerPrefsPath();

        if (selectImg == null)
            selectImg = GetComponentInChildren<Image>();

        select = PlayerPrefs.GetInt(path, 1) == 1;

        SetImag();
    }

    /// <summary>
    /// Each SelectName maps to one StaticValue key. The default case leaves path unchanged.
    /// </summary>
    public void GetPlayerPrefsPath()
    {
        switch (selectName)
        {
            case SelectName.HighDetail:
                path = StaticValue.GameSelect_HighLihgt;
                break;
            case SelectName.JumpResult:
                path = StaticValue.GameSelect_JumpResult;
                break;
            case SelectName.Music:
                path = StaticValue.GameSelect_Music;
                break;
            case SelectName.SoundFx:
                path = StaticValue.GameSelect_SoundFx;
                break;
            case SelectName.Announcer:
                path = StaticValue.GameSelect_Announcer;
                break;
            case SelectName.Continue:
                path = StaticValue.GameSelect_Continue;
                break;
            default:
                break;
        }
    }
    protected void SetButtonClick()
    {
        GetComponent<Button>().onClick.AddListener(ButtonClick);
    }
    /// <summary>
    /// Multiplying by -1 toggles the stored value: 1 becomes -1 (off) and -1 becomes 1 (on). select
    /// is taken from the new value, so the sprite and sound below match what was just saved.
    /// HighDetail, JumpResult and Continue only save the flag.
    /// </summary>
    protected void ButtonClick()
    {
        int now = PlayerPrefs.GetInt(path, 1) * -1;
        PlayerPrefs.SetInt(path, now);
        select = now == 1;
        SetImag();
        PlayClip();
        switch (selectName)
        {
            case SelectName.HighDetail:
                break;
            case SelectName.JumpResult:
                break;
            case SelectName.Music:
                MusiceChangeEffect();
                break;
            case SelectName.SoundFx:
                SoundFxChangeEffect();
                break;
            case SelectName.Announcer:
                AnnouncerchangEffect();
                break;
            case SelectName.Continue:
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Plays the sound for the new state, so it must run after select is updated.
    /// </summary>
    protected void PlayClip()
    {
        if (select)
        {
            AudioManager.instance.soundFX.PlayToggleOn();
        }
        else
        {
            AudioManager.instance.soundFX.PlayToggleOff();
        }
    }

    /// <summary>
    /// The On and Off sprites come from the nearest SelectPanel parent, so the item must sit under
    /// one. The method is virtual so subclasses can draw the state another way.
    /// </summary>
    public virtual void SetImag()
    {
        if (select)
        {
            selectImg.sprite = GetComponentInParent<SelectPanel>().On;
        }
        else
        {
            selectImg.sprite = GetComponentInParent<SelectPanel>().Off;
        }
    }

    protected void MusiceChangeEffect()
    {
        AudioManager.instance.ChekePlayerMute();
    }
    protected void SoundFxChangeEffect()
    {
        AudioManager.instance.ChekePlayerMute();
    }
    protected void AnnouncerchangEffect()
    {
        AudioManager.instance.ChekePlayerMute();
    }
}
