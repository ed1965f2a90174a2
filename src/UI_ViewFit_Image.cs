/*
 * Shrinks this object once on screens narrower than the 750x1334 design aspect. Wider screens are
 * left unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_ViewFit_Image : MonoBehaviour
{
    bool didCheck;
    void Start()
    {
        CheckScale();
    }

    public void CheckScale()
    {
        if (didCheck)
        {
            return;
        }
        didCheck = true;
        float wh = (float)Screen.width / Screen.height;

        float wh_Design = 750f / 1334f;

        // Example: 1080x2340 gives 0.462 / 0.562 ≈ 0.82, so x and y shrink to 82% and z is set to
        // 1.
        wh = wh / wh_Design;

        if (wh<1)
        {
            transform.localScale = new Vector3(wh * transform.localScale.x, wh * transform.localScale.y, 1);
        }
    }
}
