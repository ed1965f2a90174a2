/*
 * Plays a DOTween effect on a button when it is clicked, chosen by the FX field. It also offers
 * helpers that rock or scale any Transform.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// UI通用特效脚本，挂载在需要选择特效的按钮上
/// </summary>
public class UIFXCtrl : MonoBehaviour  {
    public FXType FX;
    public enum FXType //特效种类
    {
       none,
       zoom,    
       shake,
       rock,
       fade,
       blink,
       color
    }

    void Start()
    {
       // Requires a Button on the same object; the click listener is registered once, at Start.
       transform.GetComponent<Button>().onClick.AddListener(OnClick);
    }

    void OnClick()      //当物体被点击时执行特效
    {
        Debug.Log("点击");
        onFxStart();
    }

    public void onFxStart()//通过从0执行新的动画，避免打断通过事件派发的动画
    {
        // A fresh Sequence is built on every click. Types with no case body leave it empty.
        Sequence Ani = DOTween.Sequence();
        switch(FX)
       {
           case FXType.none:
               Debug.LogError("未指定特效");
               break;
           case FXType.zoom:
               // Each loop is 0.05 + 0.1 + 0.05 = 0.2 seconds, so four loops pulse for 0.8 seconds
               // and end at scale 1.
               Ani.Append(transform.DOScale(1.1f, 0.05f)).Append(transform.DOScale(0.9f, 0.1f)).Append(transform.DOScale(1, 0.05f)).SetLoops(4);
               break;
           case FXType.shake:
               break;
           case FXType.rock:
               // Swings to +25 and then -25 degrees on z before returning to 0. That is 0.2
               // seconds per loop, 1.2 seconds over six loops.
               Ani.Append(transform.DORotate(new Vector3(0,0,25), 0.05f)).Append(transform.DORotate(new Vector3(0, 0, -25), 0.1f)).Append(transform.DORotate(new Vector3(0, 0,0), 0.05f)).SetLoops(6);
               break;
           case FXType.fade:
               break;
           case FXType.blink:
               break;
           case FXType.color:
               break;
           default:
               Debug.LogError("不包含此特效，请自行添加在此脚本");
               break;
       }
    }
    //摇晃
    public void rockOBJ(Transform trans, float value,int loops)
    {
        // Same three-step swing as the rock effect, using value degrees and the given loop count.
        if(trans==null)
        {
            Debug.LogError("目标不存在！");
            return;
        }
        Sequence Ani = DOTween.Sequence();
        Ani.Append(trans.DORotate(new Vector3(0, 0, value), 0.05f)).Append(trans.DORotate(new Vector3(0, 0, -value), 0.1f)).Append(trans.DORotate(new Vector3(0, 0, 0), 0.05f)).SetLoops(loops);
    }
    //缩放
    public void zoomOBJ(Transform trans,float speed,float offset)
    {
        if (trans == null)
        {
            Debug.LogError("目标不存在！");
            return;
        }
        // Example: 3.2 seconds at speed 1 gives phase 3, which is odd, so with offset 0.2 the
        // target scale is 0.9. A negative phase yields -1 and starts no tween.
        float phase = Time.timeSinceLevelLoad;
        phase *= speed;


        if ((int)(phase % 2) == 0)
        {
            trans.DOScale(1 + offset * 0.5f, 1);
        }
        else if ((int)phase%2==1)
        {
            trans.DOScale(1 - offset * 0.5f, 1);
        }
    }
}
