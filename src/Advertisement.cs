/*
 * Wraps the Android activity behind a process-wide singleton: each ad, rating, analytics and init
 * call logs a message and invokes a same-named Java method on the current UnityPlayer activity.
 * The singleton's getter creates a persistent GameObject and resolves the activity once, so every
 * later call reuses `currentActivity`. A 50-second gate spaces interstitials, and it is reset when
 * a reward callback reaches a subscriber. Reward results arrive through `UpdateReward`, which
 * forwards them to `rewardedDelegate`.
 */
using UnityEngine;

public class Advertisement : MonoBehaviour
{
    /// <summary>
    /// Handle to the Java UnityPlayer class; only used to read its static `currentActivity`.
    /// </summary>
    public AndroidJavaClass jc;
    /// <summary>
    /// Target of every Java call below; null until `CreateAndroidReference` has run.
    /// </summary>
    public AndroidJavaObject currentActivity;

    /// <summary>
    /// Receives reward messages in `UpdateReward`; invoked only when not null.
    /// </summary>
    public RewardedDelegate rewardedDelegate;

    private static Advertisement advertisement;
    private static readonly object syncObject = new object();

    /// <summary>
    /// Minimum number of seconds between interstitials shown through `ShowInterstitialInDuration`.
    /// </summary>
    private const int FULLSCREENAD_DURATION = 50;
    private float _fullScreenAD_Duration;
    /// <summary>
    /// Whole seconds since startup, truncated, of the last gated interstitial or reward callback;
    /// starts at 0.
    /// </summary>
    private int _lastFullScreenADPlayTime;
    public delegate void RewardedDelegate(string message);

    /// <summary>
    /// 单例
    /// </summary>
    private Advertisement()
    {
    }

    /// <summary>
    /// 单例
    ///(确保多线程场景下只有一个实例被创建提供了解决方案 double checked（双重检查）locking机制)
    /// </summary>
    public static Advertisement Instance
    {
        get
        {
            if (advertisement == null)
            {
                // Second null check inside the lock keeps two threads that both passed the first
                // check from creating two objects.
                lock (syncObject)
                {
                    if (advertisement == null)
                    {
                        GameObject managerGameObject = new GameObject("Advertisement");
                        advertisement = managerGameObject.AddComponent<Advertisement>();
                        advertisement.CreateAndroidReference();
                        // Keeps the host object alive across scene loads so the Java reference is
                        // built only once.
                        DontDestroyOnLoad(managerGameObject);
                    }
                }
            }

            return advertisement;
        }

    }

    /// <summary>
    /// 创建Android上的反射引用
    /// </summary>
    public void CreateAndroidReference()
    {
        Debug.Log("******创建android引用");
        // Must run before any Show/Hide call, since those dereference `currentActivity` directly.
        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
    }

    /// <summary>
    /// 显示Admob条形广告
    /// </summary>
    public void ShowAdmobBar()
    {
        Debug.Log("******显示Admob条形广告");
        currentActivity.Call("ShowAdmobBar");
    }

    /// <summary>
    /// 隐藏Admob条形广告
    /// </summary>
    public void HideAdmobBar()
    {
        Debug.Log("******隐藏Admob条形广告");
        currentActivity.Call("HideAdmobBar");
    }

    /// <summary>
    /// 显示Admob方形广告
    /// </summary>
    public void ShowAdmobRect()
    {
        Debug.Log("******显示Admob方形广告");
        currentActivity.Call("ShowAdmobRect");
    }

    /// <summary>
    /// 隐藏Admob方形广告
    /// </summary>
    public void HideAdmobRect()
    {
        Debug.Log("*******隐藏Admob方形广告");
        currentActivity.Call("HideAdmobRect");
    }

    public void ShowInterstitialInDuration()
    {
        // Example: last show at 100 s, now 130 s gives 30 and nothing happens; at 160 s it gives
        // 60, so the ad shows and the mark moves to 160.
        _fullScreenAD_Duration = Time.realtimeSinceStartup - _lastFullScreenADPlayTime;
        if (_fullScreenAD_Duration >= FULLSCREENAD_DURATION)
        {
            ShowInterstitial();
            _lastFullScreenADPlayTime = (int)Time.realtimeSinceStartup;
        }
    }

    public void ShowInterstitial()
    {
        Debug.Log("******显示插屏广告");
        currentActivity.Call("ShowInterstitial");
    }

    public void ShowRewardedVideo()
    {
        Debug.Log("******显示激励视频");
        currentActivity.Call("ShowRewardedVideo");
    }

    public void ShowChartboostInterstitial()
    {
        Debug.Log("******显示Chartboost插屏广告");
        currentActivity.Call("ShowChartboostInterstitial");
    }

    /// <summary>
    /// 显示评价界面
    /// </summary>
    public void ShowRateApp()
    {
        Debug.Log("******显示评价界面");
        currentActivity.Call("ShowRateApp");
    }

    /// <summary>
    /// Flurry统计分析
    /// </summary>
    public void FlurryLogEvent(int index)
    {
        Debug.Log("******Flurry统计分析" + index);
        currentActivity.Call("FlurryLogEvent", index);
    }

    /// <summary>
    /// 在游戏中初始化广告，用于提高启动速度
    /// </summary>
	public void InitAdsInGame()
    {
        Debug.Log("******在游戏中初始化广告，用于提高启动速度");
        currentActivity.Call("InitAdsInGame");
    }

    /// <summary>
    /// 更新收到的回调
    /// </summary>
    public void UpdateReward(string message)
    {
        Debug.Log("******收到：" + message);
        // Messages that arrive with no subscriber are only logged and do not reset the
        // interstitial timer.
        if (rewardedDelegate != null)
        {
            rewardedDelegate(message);
            // Restarting the gate here stops a gated interstitial from following a reward callback
            // within 50 seconds.
            _lastFullScreenADPlayTime = (int)Time.realtimeSinceStartup;
        }
    }

    /// <summary>
    /// Only logs; no Java call is made for scores or leaderboards.
    /// </summary>
    public void SubmitScore(int type, int score)
    {
        Debug.Log("******提交分数到排行榜 类型： " + type + " 分数：" + score);
    }

    public void ShowLeaderboard(int type)
    {
        Debug.Log("******显示排行榜 类型： " + type);
    }
}
