/*
 * Base class for UI panels. Each panel shows or hides itself by toggling its GameObject, finds the
 * BaseUIManager among its parents, and switches screens by assigning that manager's currentPanel.
 * It also moves listed RectTransforms on tall screens and swaps listed sprites for a language
 * change. Both of those features pair two lists by index, so the second list of each pair must be
 * at least as long as the first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[DisallowMultipleComponent]
//控制类和通信类
public class BasePanel : MonoBehaviour
{
    /// <summary>
    /// Panel that Btn_Back switches to. It is hidden in the Inspector, so it is set from code. The
    /// manager ignores it unless it is in the manager's panel list.
    /// </summary>
    [HideInInspector]
    public BasePanel backPanel;
    string _panelName;

    /// <summary>
    /// The getter falls back to the GameObject name whenever the stored name is null or empty, and
    /// caches it. The setter also renames the GameObject while changeObjNameWithPanelName is true,
    /// which is its default and is never changed here.
    /// </summary>
    public string panelName
    {
        get
        {
            if (_panelName == null || _panelName == string.Empty)
            {
                _panelName = gameObject.name;
            }
            return _panelName;
        }
        set
        {
            _panelName = value;
            if (changeObjNameWithPanelName)
            {
                gameObject.name = _panelName;
            }
        }
    }

    bool changeObjNameWithPanelName = true;


    /// <summary>
    /// Open and Close are virtual. The manager's currentPanel setter calls Close on the old panel
    /// and then Open on the new one, so overrides run on every switch.
    /// </summary>
    public virtual void Open()
    {
        gameObject.SetActive(true);
    }

    public virtual void Close()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Same effect as Open/Close, but non-virtual, so any override of Open or Close is bypassed.
    /// </summary>
    public void OpenInEditor()
    {
        gameObject.SetActive(true);
    }

    public void CloseInEditor()
    {
        gameObject.SetActive(false);
    }

    BaseUIManager _manager;
    //可以在任意panel拿到manager而后通过直接赋值方式切换面板
    public BaseUIManager manager
    {
        get
        {
            if (_manager == null)
            {
                _manager = GetComponentInParent<BaseUIManager>();
            }
            return _manager;
        }
    }

    /// <summary>
    /// Routed through the manager's setter, so a null backPanel or one missing from the manager's
    /// list changes nothing.
    /// </summary>
    public virtual void Btn_Back()
    {
        manager.currentPanel = backPanel;
    }

    /// <summary>
    /// Takes the first T in the manager's hierarchy. The setter rejects it if it is not in the
    /// manager's panel list.
    /// </summary>
    public virtual void GO<T>() where T : BasePanel
    {
        manager.currentPanel = manager.GetComponentInChildren<T>();
    }

    //刘海屏幕自适应
    [Header("刘海屏自适应UI")]
    public List<RectTransform> Fit_ExternScree_Rect;
    public List<RectTransform> Fit_ExternScree_Rect_Target;

    /// <summary>
    /// The ratio is height over width. For example, 1080x2340 gives about 2.17 and counts as tall,
    /// while 1080x1920 gives about 1.78 and does not.
    /// </summary>
    public bool FLag_ExternScreen_FullScreen
    {
        get
        {
            return (float)Screen.height / Screen.width > 2.04f;
        }
    }

    /// <summary>
    /// On tall screens, each rect i copies the anchoredPosition of target rect i. On other screens
    /// nothing moves.
    /// </summary>
    public virtual void Fit_ExternScree()
    {
        if (FLag_ExternScreen_FullScreen)
        {
            for (int i = 0; i < Fit_ExternScree_Rect.Count; i++)
            {
                Fit_ExternScree_Rect[i].anchoredPosition = Fit_ExternScree_Rect_Target[i].anchoredPosition;
            }
        }
    }
    //**************************************刘海屏适应完毕*********************************************//
    //**************************************界面中英切换        ***************************************//

    public bool ChineseMode
    {
        get
        {
            return MonoBehaviorSingletonCarrier.instance.ChineseMode;
        }
    }

    /// <summary>
    /// Set by both ChangeImg overloads and never cleared in this class.
    /// </summary>
    protected bool didChange;

    [Header("中英切换UI")]
   public List<Image> changeImages;
   public List<Sprite> changeSrpite;

    /// <summary>
    /// Image i gets sprite i and is resized to that sprite's native pixel size. The sprite list
    /// must be at least as long as the image list.
    /// </summary>
    public virtual void ChangeImg(List<Image> images, List<Sprite> sprites)
    {
        for (int i = 0; i < images.Count; i++)
        {
            images[i].sprite = sprites[i];
            images[i].SetNativeSize();
        }
        didChange = true;
    }


    /// <summary>
    /// Same as the overload above but uses the Inspector lists, and skips null entries in
    /// changeImages without shifting the pairing.
    /// </summary>
    public virtual void ChangeImg()
    {
        for (int i = 0; i < changeImages.Count; i++)
        {
            if (changeImages[i]!=null)
            {
                changeImages[i].sprite = changeSrpite[i];
                changeImages[i].SetNativeSize();
            }
        }
        didChange = true;
    }
    //**************************************界面中英切换完毕********************************************//

}
