/*
 * Persistent host GameObject for all `BaseMonoBehaviorSingleton` components, also exposing
 * language and language-check settings read from PlayerPrefs.
 */
using UnityEngine;
/// <summary>
/// 单例载体   所有MonoBehavior单例都挂在这个
/// </summary>
public class MonoBehaviorSingletonCarrier : MonoBehaviour
{


    private static MonoBehaviorSingletonCarrier _instance;
    public static MonoBehaviorSingletonCarrier instance
    {
        get
        {
            if (_instance == null)
            {
                // Created lazily on first access and kept across scene loads via
                // DontDestroyOnLoad.
                GameObject c = new GameObject();
                c.name = "MonoBehaviorSingletons";
                _instance = c.AddComponent<MonoBehaviorSingletonCarrier>();
                DontDestroyOnLoad(_instance);
            }
            return _instance;
        }
    }

    public bool ChineseMode
    {
        get
        {
            // "GameLanguage" 0 follows the device language, 1 forces Chinese, and any other value
            // returns false.
            if (PlayerPrefs.GetInt("GameLanguage", 0) == 0)
            {
                return (Application.systemLanguage == SystemLanguage.Chinese
                    || Application.systemLanguage == SystemLanguage.ChineseSimplified
                    || Application.systemLanguage == SystemLanguage.ChineseTraditional);
            }
            else
                if (PlayerPrefs.GetInt("GameLanguage", 0) == 1)
            {
                return true;
            }
            return false;
        }
    }

    public bool RealTimeCheckLanguage
    {
        get
        {
            // True only when the stored flag is exactly 1; defaults to false.
            return PlayerPrefs.GetInt("RealTimeCheckLanguage", 0) == 1;
        }
    }
}
