/*
 * Snaps a horizontal ScrollRect to whole pages. The content position at press is compared with its
 * position at release, and a short tween moves one page left or right or back to the start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

//单纯同一父物体依次排开的UI物体通过平面U2D的scrollrect组件移动位置
[RequireComponent(typeof(ScrollRect))]
public class UI_PageChangeEffect : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public UI_PageChangDirction dirction;
    public float pageWeihgtOrHigth;

    /// <summary>
    /// Content x recorded at pointer down, used as the reference at release.
    /// </summary>
    private float _posValue;//created by pointDown;

    private ScrollRect _myScrollRect;
    //滑动力度
    [Range(0f, 1f)]
    public float sensitivity = 0.3f;

    public ScrollRect myScrollRect
    {
        get
        {
            if (_myScrollRect == null)
            {
                _myScrollRect = GetComponent<ScrollRect>();
            }
            return _myScrollRect;
        }
    }

    /// <summary>
    /// Only the horizontal direction is handled. In any other direction, both handlers do nothing.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        if (dirction == UI_PageChangDirction.horizontal)
        {
            Debug.Log("start at X:" + myScrollRect.content.anchoredPosition.x);
            _posValue = myScrollRect.content.anchoredPosition.x;
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (dirction == UI_PageChangDirction.horizontal)
        {
            Debug.Log("finish at X:" + myScrollRect.content.anchoredPosition.x);
            // Example: with a page width of 600 and sensitivity 0.3, the threshold is 180. A 200
            // px drag moves one full page from the start, while a 100 px drag returns to the
            // start. Each case keeps the current y and takes 0.1 seconds.
            if (Mathf.Abs(myScrollRect.content.anchoredPosition.x - _posValue) >= pageWeihgtOrHigth * sensitivity)
            {
                if (myScrollRect.content.anchoredPosition.x > _posValue)
                {
                    //右移
                    myScrollRect.content.DOAnchorPos(new Vector2(_posValue + pageWeihgtOrHigth, myScrollRect.content.anchoredPosition.y), 0.1f, false);
                }
                else
                {
                    //左移
                    myScrollRect.content.DOAnchorPos(new Vector2(_posValue - pageWeihgtOrHigth, myScrollRect.content.anchoredPosition.y), 0.1f, false);
                }
            }
            else
            {
                //保持当前位置
                myScrollRect.content.DOAnchorPos(new Vector2(_posValue, myScrollRect.content.anchoredPosition.y), 0.1f, false);
            }
        }
    }

    // Use this for initialization
    void Start()
    {

    }
    private void Update()
    {

    }
}
