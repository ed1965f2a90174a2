/*
 * Keeps a single UI manager. Awake registers the scene instance and OnDestroy clears it. Reading
 * instance while none is registered creates a new GameObject carrying one. On Start the current
 * panel is the MainPanel found by GetPanelByType. The manager also supplies three fonts for text.
 */
using UnityEngine;
using UnityEngine.UI;


public class UIManager : BaseUIManager
{
    private static UIManager _instance = null;
    public static UIManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameObject().AddComponent<UIManager>();
            }

            return _instance;
        }
    }

    void Awake()
    {
        _instance = this;
    }

    void OnDestroy()
    {
        _instance = null;
    }

    [Header("TipPanel")]
    public TipPanel tipPanel;

    [Header("字体变量")]
    public Font fontE;
    public Font fontC;
    public Font fontN;

    void Start()
    {
        currentPanel = this.GetPanelByType<MainPanel>();
    }

    /// <summary>
    /// 好吧我也没有数据库
    /// 结果数据
    /// </summary>
    /// 
    public void GetJudgeResult()
    {
    }

    /// <summary>
    /// Links the new panel back to the one it replaces before switching, so backPanel names
    /// whichever panel was current.
    /// </summary>
    public void Btn_GoPanelWithBack(BasePanel nextPanel)
    {
        nextPanel.backPanel = currentPanel;
        currentPanel = nextPanel;
    }
 
    public void ChangeFont(Text changeText, int type = 0)
    {
        switch (type)
        {
            case 0:
                changeText.font = fontE;
                break;
            case 1:
                changeText.font = fontC;
                break;
            case 2:
                changeText.font = fontN;
                break;
            // Any type other than 0, 1 or 2 leaves the font unchanged.
            default:
                break;
        }
    }


   

}
