/*
 * Handles UI pointer clicks on this object by logging its name.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClickAndPlayMusic : MonoBehaviour, IPointerClickHandler
{
    public AudioClip clickclip;


    public void OnPointerClick(PointerEventData eventData)
    {
        Debug.Log("11111111" + gameObject.name);
    }
}
