/*
 * Builds the success-screen tweens on the first enable, scaled by the screen's aspect ratio
 * against the design ratio, and restarts them on later enables. The image pulses forever. The
 * score grows from 90 to 100 percent of that scale and slides to (0, -480) over 1.5 seconds.
 */
using DG.Tweening;
using UnityEngine;

public class UI_DoTween_JumpResulte_Succeess : UI_DoTweenAC
{
    public RectTransform JumpResult_Score;
    public RectTransform JumpResult_Img;

    public override void PlayAc()
    {
        if (!did_Add_Ac)
        {
            CreatAc();
        }
        else
        {
            PlayAcOneObj(JumpResult_Score);
            PlayAcOneObj(JumpResult_Img);
        }
    }

    public override void CreatAc()
    {

        float modScale = Screen.width * 1f / Screen.height;
        float designAspect = 0.5622189f;

        // There is no 0.9 factor here, so a width/height equal to designAspect gives scale 1.
        modScale /= designAspect;
        JumpResult_Img.localScale = Vector3.one*modScale;
        JumpResult_Img.DOScale(new Vector3(1.1f, 1.1f, 1) * modScale, .2f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutSine).SetAutoKill(false);

        JumpResult_Score.localScale = Vector3.one*0.9f*modScale;
        // Without SetAutoKill(false), this finite tween would be removed after 1.5 seconds, and a
        // later restart would find nothing to restart.
        JumpResult_Score.DOScale(new Vector3(1f,1f,1f)*modScale, 1.5f).SetEase(Ease.OutSine).SetAutoKill(false);

        JumpResult_Score.DOAnchorPos(new Vector2(0,-480), 1.5f).SetEase(Ease.OutSine).SetAutoKill(false);
        did_Add_Ac = true;
    }
}
