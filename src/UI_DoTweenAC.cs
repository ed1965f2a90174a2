/*
 * Base for panels that animate when enabled. OnEnable calls PlayAc, which subclasses override to
 * build their tweens once and restart them later. did_Add_Ac records whether building has
 * happened.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

public class UI_DoTweenAC : MonoBehaviour
{
    protected bool did_Add_Ac = false;

    public virtual void PlayAc()
    {
        // nothing
    }

    public virtual void CreatAc()
    {
        //nothing 
    }
    
    public void PlayAcOneObj(object obj)
    {
        Debug.Log(obj.ToString());
        List<Tween> tweens = DOTween.TweensByTarget(obj);
        for (int i = 0; i < tweens.Count; i++)
        {
            tweens[i].Restart();
        }
    }
    void OnEnable()
    {
        PlayAc();
    }
}
