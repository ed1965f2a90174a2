/*
 * Adapts a GridLayoutGroup at Start to the screen aspect relative to 750x1334, either by scaling
 * the children or by widening the cells.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class UI_ViewFit_V : MonoBehaviour
{
    public GridLayoutGroup layoutGroup;
    public bool scalWithScreen;

    void Start()
    {
        float wh = (float)Screen.width / Screen.height;

        float design = 750f / 1334f;

        if (wh < design)
        {
            wh /= design;
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).localScale = new Vector3(wh, wh, wh);
            }
            float h = layoutGroup.spacing.y;
            float w = layoutGroup.spacing.x;

            // The grid lays out unscaled cell sizes, so adding cellSize·(wh-1) keeps scaled cells
            // at their original gaps. For example, a 200 px cell at 0.82 adds -36.
            layoutGroup.spacing = new Vector2(layoutGroup.cellSize.x * (wh - 1) + w, layoutGroup.cellSize.y * (wh - 1) + h);
        }
        else if (wh > design)
        {
            wh /= design;
            if (scalWithScreen)
            {
                for (int i = 0; i < transform.childCount; i++)
                {
                    transform.GetChild(i).localScale = new Vector3(wh, wh, wh);
                }
                float h = layoutGroup.spacing.y;
                float w = layoutGroup.spacing.x;
                print(gameObject.name);
                layoutGroup.spacing = new Vector2(layoutGroup.cellSize.x * (wh - 1) + w, layoutGroup.cellSize.y * (wh - 1) + h);
                // The bottom padding grows by the extra cell height gained from scaling up.
                layoutGroup.padding.bottom = Mathf.FloorToInt(layoutGroup.cellSize.y * (wh - 1));
            }
            else
            {
                // Only cell width grows. For example, 1536x2048 gives about 1.33, so 200 becomes
                // about 267.
                float cellW = layoutGroup.cellSize.x;
                cellW *= wh;
                layoutGroup.cellSize = new Vector2(cellW, layoutGroup.cellSize.y);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
