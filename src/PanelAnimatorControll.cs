/*
 * Plays the fadeIn or fadeOut state on the Animator attached to the same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelAnimatorControll : MonoBehaviour
{
    protected Animator _PanelAnimator;
    /// <summary>
    /// Caches the Animator on first success and returns null while none exists. In that case,
    /// FadeIn and FadeOut throw a NullReferenceException.
    /// </summary>
    protected Animator PanelAnimator
    {
        get
        {
            if (_PanelAnimator==null)
            {
                if (GetComponent<Animator>())
                {
                    _PanelAnimator = GetComponent<Animator>();
                }
                else
                {
                    return null;
                }
            }
            return _PanelAnimator;
        }
    }

   

    public virtual void FadeIn()
    {
       PanelAnimator.Play("fadeIn");
    }

    public virtual void FadeOut()
    {
        PanelAnimator.Play("fadeOut");
    }
}
