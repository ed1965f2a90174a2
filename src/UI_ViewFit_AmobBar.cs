/*
 * Raises this element by a 50 dp margin converted into 1334-high design units, plus 10.
 */
using UnityEngine;
using UnityEngine.UI;
//专门（丑陋地）处理咪咕盒子上的返回键，终极版，尝试用分辨率宽高比直接判断。两个预计，PC的最合适的应该是用2.04或者类似解决所有刘海屏问题，但是咪咕版本还是要单独判断，其他厂家可自行选择。建议单独判断
public class UI_ViewFit_AmobBar : MonoBehaviour
{
    void Start()
    {
        ChooseDp();
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void ChooseDp()
    {
        float offset = Fit(50);

        print(offset);

        // Example: at 320 dpi on a 1334 px tall screen, 50 dp is 100 px, so y becomes 110. If
        // Screen.dpi reports 0, y becomes 10.
        GetComponent<RectTransform>().anchoredPosition = new Vector3(GetComponent<RectTransform>().anchoredPosition.x, offset + 10, 0);
    }
    //碰运气方案，想来应该能行
    public float Fit(int dp)
    {
        float pixels = ((float)dp / 160) * Screen.dpi;//dp是资源和设计单位，px是屏幕单位，公式源于屏幕超采样后dpi不一定等于物理dpi

        float logicPixels = pixels / ((float)Screen.height / 1334);//拿到真实dp在咪咕中的逻辑单位并计算影响

        return logicPixels;
    }
    //多次尝试均以失败告终，无法找到咪咕盒子上返回键的尺寸，并且不同型号的盒子似乎都会有差异
}
