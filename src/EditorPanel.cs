/*
 * Drives a developer settings panel that edits saved preferences directly and refreshes its labels
 * from them. Open, and every method that changes a setting, re-reads the stored value to set the
 * label, so each label always shows what is saved. The language setting cycles through three
 * values and the realtime setting through two. The unlock buttons write level states through
 * LevelData and shop flags straight into PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class EditorPanel : BasePanel {

    public Text CleatData_Text;
    public Text GameLanguage_Text;

    public ShowGold Gold;

    public Text RealTimeLanguageCheck_Text;

    public Text UnLocklevel_Text;

    public Text UnLockIterm_Text;

    /// <summary>
    /// Resets the clear-data label, which ClearData changes, and shows the current language and
    /// realtime settings.
    /// </summary>
    public override void Open()
    {
        base.Open();
        CleatData_Text.text = "清除数据";

        ChekLanguage();

        CheckRealTimeLanguageCheck();
    }

    public void ClearData()
    {
        // Deleting every key resets the language setting, so the following ChekLanguage shows the
        // text for value 0, and the gold display is refreshed from the emptied data.
        PlayerPrefs.DeleteAll();
        CleatData_Text.text = "数据已清除";
        ChekLanguage();
        Gold.showGolds();
    }


    public void AddCoin()
    {
        GameDataManager.instance.AddGold(1000);
    }

    #region 中英转换
    public void ChangeLanguage()
    {
        int gameLanguage = PlayerPrefs.GetInt("GameLanguage", 0);
        gameLanguage++;
        // The value wraps through 0, 1 and 2; for example, a stored 2 becomes 3, and 3 % 3 gives
        // 0.
        gameLanguage %= 3;
        PlayerPrefs.SetInt("GameLanguage", gameLanguage);
        ChekLanguage();
    }

    void ChekLanguage()
    {
        // Any value other than 0 or 1 falls to the last branch.
        if (PlayerPrefs.GetInt("GameLanguage", 0) == 0)
        {
            GameLanguage_Text.text = "系统设置";
        }
        else if (PlayerPrefs.GetInt("GameLanguage", 0) == 1)
        {
            GameLanguage_Text.text = "中文模式";
        }
        else
        {
            GameLanguage_Text.text = "英文模式";
        }
    }
    #endregion

    #region 中英转换实时
    public void ChangeRealTimeLanguageCheck()
    {
        int realTimeCheckLanguage = PlayerPrefs.GetInt("RealTimeCheckLanguage", 0);
        realTimeCheckLanguage++;
        // The value toggles between 0 and 1; for example, 1 becomes 2, and 2 % 2 gives 0.
        realTimeCheckLanguage %= 2;
        PlayerPrefs.SetInt("RealTimeCheckLanguage", realTimeCheckLanguage);
        Debug.Log(PlayerPrefs.GetInt("RealTimeCheckLanguage", realTimeCheckLanguage));
        CheckRealTimeLanguageCheck();
    }
    void CheckRealTimeLanguageCheck()
    {
        // Only 1 counts as on, so a missing key reads as off.
        if(PlayerPrefs.GetInt("RealTimeCheckLanguage",0)==1)
        {
            RealTimeLanguageCheck_Text.text = "实时语言切换 \n 开启";
        }
        else
        {
            RealTimeLanguageCheck_Text.text = "实时语言切换 \n 关闭";
        }
    }
    #endregion

    public void UnLockAllLevel()
    {
        // Unlocks every level of the table through ChangeData, which keeps earned stars and marks the grid's changes.
        for(int i = 0 ; i < LevelData.instance.levelDatas.Count; i++)
        {
            LevelData.instance.ChangeData(i, (int)LevelState.UnLock);
        }
        UnLocklevel_Text.text = "已解锁";
    }
    public void UnLockIterm()
    {
        string shopKey = string.Empty;
        // Writes 3 × 8 = 24 flags; for example, i = 1 and j = 5 give the key StaticValue.GameShop
        // + "1_5".
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 8; j++)
            {
                shopKey = StaticValue.GameShop + i + "_" + j;
                PlayerPrefs.SetInt(shopKey, 1);
            }
        }
        UnLockIterm_Text.text = "已解锁";
    }
}
