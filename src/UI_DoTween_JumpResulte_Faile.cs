/*
 * Builds the failure-screen loops on the first enable and restarts them on later enables. The top
 * marker swings between x -15 and 15. The image rocks between 4 and -4 degrees and pulses its
 * scale by 10 percent.
 */
using DG.Tweening;
using UnityEngine;

public class UI_DoTween_JumpResulte_Faile : UI_DoTweenAC
{
    public RectTransform jumpResult_Faile_Img;

    public RectTransform jumpResult_Success_Top;

    public override void PlayAc()
    {
        if (!did_Add_Ac)
        {
            CreatAc();
        }
        else
        {
            PlayAcOneObj(jumpResult_Faile_Img);
            PlayAcOneObj(jumpResult_Success_Top);
        }
    }

    public override void CreatAc()
    {
        // Local Top Point
        jumpResult_Success_Top.anchoredPosition = new Vector2(-15, 165);
        jumpResult_Success_Top.DOAnchorPos(new Vector2(15, 165), .3f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutSine);

        // Tip Point
        jumpResult_Faile_Img.rotation = Quaternion.Euler(new Vector3(0, 0, 4));
        jumpResult_Faile_Img.DORotate(new Vector3(0, 0, -4), .2f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutSine);

        // The scale follows the screen's width/height relative to designAspect. A ratio equal to
        // designAspect gives 0.9, and the pulse peaks at 0.99.
        float modScale = Screen.width * 1f / Screen.height;
        float designAspect = 0.5622189f;

        modScale /= designAspect;
        modScale *= 0.9f;
        // Both ends of the pulse are multiplied by modScale, so a wider screen gets a larger image
        // through the whole loop.
        jumpResult_Faile_Img.localScale = Vector3.one * modScale;
        jumpResult_Faile_Img.DOScale(new Vector3(1.1f, 1.1f, 1) * modScale, .4f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutSine);
        // Setting the flag last makes later PlayAc calls restart these tweens instead of stacking
        // new ones.
        did_Add_Ac = true;
    }
}
