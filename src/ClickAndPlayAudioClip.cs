/*
 * On a pointer click, plays the assigned clip through the shared sound-effect player, or the
 * default button sound when no clip is set.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClickAndPlayAudioClip : MonoBehaviour, IPointerClickHandler
{
    public AudioClip clip;
    public void OnPointerClick(PointerEventData eventData)
    {
        if (clip != null)
        {
            AudioManager.instance.soundFX.PlayClip(clip, false);
        }
        else
        {
            AudioManager.instance.soundFX.PlayButtonClip();
        }
    }
}
