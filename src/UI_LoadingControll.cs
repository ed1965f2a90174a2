/*
 * Animates a loading indicator whose dots appear one by one and then all vanish, in a repeating
 * cycle. Start swaps in the Chinese sprites when ChineseMode is on. It then clones the dot image
 * until dotCount dots sit dotDis apart. Update derives from elapsed time how many dots to show.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UI_LoadingControll : MonoBehaviour {

    //UI Sprites
    public Image mainImage;         //场景切换Loading主界面
    public Image dotImage;          //切换界面Loading进度条标记点

    //Chinese UI Sprites
    public Sprite mainImage_C;
    public Sprite dotImage_C;

    [Header("点数")]
    public int dotCount = 3;        //显示点数
    [Header("点距离")]
    public float dotDis = 5;        //点之间的距离
    [Header("闪烁间隔")]             
    public float flickerTime = 0.5f;//点闪烁间隔

    private float _time;            //计数器
    private int _showIndex;         //显示index
    private List<Image> dots;       //维护的List

    private void Start()
    {
        if (MonoBehaviorSingletonCarrier.instance.ChineseMode)
        {
            mainImage.sprite = mainImage_C;
            dotImage.sprite = dotImage_C;

            mainImage.SetNativeSize();
            dotImage.SetNativeSize();
        }

        dots = new List<Image>();

        dotImage.rectTransform.anchoredPosition = new Vector2(dotDis, 0);

        dots.Add(dotImage);

        while (dots.Count < dotCount)
        {
            Image newImg = Instantiate(dotImage).GetComponent<Image>();
            newImg.rectTransform.SetParent(dotImage.rectTransform.parent);
            newImg.rectTransform.localScale = Vector3.one;
            dots.Add(newImg);
            // Count is read after Add, so the template sits at dotDis and the k-th dot at k times
            // dotDis. For example, three dots with dotDis 5 sit at 5, 10 and 15.
            newImg.rectTransform.anchoredPosition = new Vector2(dotDis * dots.Count, 0);
            newImg.name = dots.Count + string.Empty;
        }

        // _showIndex is still 0 here, so the first frame shows every dot hidden.
        ShowDot();

    }

    private void Update()
    {
        _time += Time.deltaTime;

        // The cycle has dotCount+1 steps, including one with all dots hidden. With flickerTime 0.5
        // and 3 dots, 1.2 seconds gives index 2, so the first two dots show.
        _showIndex = (int)(_time / flickerTime) % (dotCount + 1);

        ShowDot();
    }

    /// <summary>
    /// 显示方法
    /// </summary>
    private void ShowDot()
    {
        for (int i = 0; i < dots.Count; i++)
        {
            if (i >= _showIndex)
            {
                dots[i].enabled = false;
            }
            else
            {
                dots[i].enabled = enabled;
            }
        }
    }
}
