/*
 * On the first enable, it sets the grid's side padding from the screen aspect. On later enables,
 * it snaps the row to the child nearest the canvas centre.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_ViewFit : MonoBehaviour
{
    public Canvas myCanvas;
    public GridLayoutGroup layoutGroup;
    int showIndex = 0;
    bool didFit;

    //存储父级缩放比
    float canvasW;

    void Start()
    {

    }

    void OnEnable()
    {
        if (didFit)
        {
            FitPos();
        }
        else
        {
            Fit();
        }
    }

    //寻找最靠近中心点的显示区域
    void FitPos()
    {
        // Only children closer than half the canvas width can win. If none do, index 0 is used.
        int index = 0;
        float oldDistance = canvasW / 2;
        float distance = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            distance = GetComponent<RectTransform>().anchoredPosition.x + transform.GetChild(i).GetComponent<RectTransform>().anchoredPosition.x - canvasW / 2;
            if (Mathf.Abs(distance) < Mathf.Abs(oldDistance))
            {
                oldDistance = distance;
                index = i;
            }
        }
        // Positions are multiples of -628 per index, whatever spacing the grid actually uses.
        GetComponent<RectTransform>().anchoredPosition = new Vector2(index * (-628), 0);


    }

    //一次性调整
    void Fit()
    {
        // Example: 750x1334 gives a width of 750 at a height of 1334. (750 - 507) / 2 = 121.5,
        // which truncates to 121 on each side.
        float screenPar = Screen.width * 1f / Screen.height;

        screenPar *= 1334;

        canvasW = screenPar;
        screenPar -= 507;
        screenPar /= 2;
        layoutGroup.padding.left = (int)screenPar;
        layoutGroup.padding.right = (int)screenPar;
        didFit = true;
    }

    // Update is called once per frame
    void Update()
    {

    }

}
