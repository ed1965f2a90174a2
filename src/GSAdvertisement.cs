/*
 * Game-facing advertising layer over the `Advertisement` singleton. It tracks banner state, routes
 * interstitials through the timed gate, and counts rewarded-video requests in PlayerPrefs to
 * prompt a one-time app rating on set counts. Reward callbacks from `Advertisement` restore the
 * music state and pass gold to a single listener, with an optional pending amount overriding the
 * reported one.
 */
using UnityEngine;


public class GSAdvertisement : BaseMonoBehaviorSingleton<GSAdvertisement>
{

    bool DidInitAllAds = false;
    float _lastTimeCallAdmob = -1;
    float IntertitialCD = 50f;
    bool _AdmobIShowing = false;
    int _AdmobTimes = 0;
    /// <summary>
    /// Rating is offered on the 3rd, 11th and 22nd rewarded-video request, only if the player has
    /// not rated and `GoRate` is set.
    /// </summary>
    int[] showRatetime = { 3, 11, 22 };

    const string PlayerPrefs_RewardTimes_Path = "PlayerPrefs_RewardTimes_Path";
    int _getRewordTimes = 0;
    public BaseDelegateEmpty GoRate;
    int _rewardGold = -1;//通过激励视频获得的金币
    bool _bgmOldState;
    public BaseDelegateInt GetRewordGold;
    public const string PlayerPrefs_DidRate_Path = "PlayerPrefs_DidRate_Path";

    void Awake()
    {
        // Builds the Java reference early, before any ad call.
        Advertisement.Instance.CreateAndroidReference();
    }

    public void InitAllAds()
    {
        // Guard makes the Java init run at most once per instance.
        if (DidInitAllAds == false)
        {
            DidInitAllAds = true;
            Advertisement.Instance.InitAdsInGame();
        }
    }

    /// <summary>
    /// Only counts and marks the banner as showing; no Java call is made.
    /// </summary>
    public void CreateAdmob()
    {
        _AdmobTimes++;
        _AdmobIShowing = true;
        print("Unity_ShowAdmob Times:" + _AdmobTimes);
    }

    public void ShowAdmobBar()
    {
        _AdmobTimes++;
        _AdmobIShowing = true;
        print("Unity_ShowAdmob Times:" + _AdmobTimes);
        Advertisement.Instance.ShowAdmobBar();
    }

    public void HideAdmobBar()
    {
        // Skips the Java call when no banner was recorded as shown.
        if (_AdmobIShowing == true)
        {
            _AdmobIShowing = false;
            print("Unity_HideAdmob Times:" + _AdmobTimes);
            Advertisement.Instance.HideAdmobBar();
        }
    }
    public void ShowAdmobIntertitial()
    {
        // The 50-second spacing lives in `Advertisement`, not here.
        Advertisement.Instance.ShowInterstitialInDuration();
    }

    public void ShowRectAdmob()
    {
        Advertisement.Instance.ShowAdmobRect();
    }

    public void HideRectAdmob()
    {
        Advertisement.Instance.HideAdmobRect();
    }

    public void ShowRewardedVideo()
    {
        ShowRewardedVideoWithOutRate();
        // The count persists across sessions: the third request ever stores 3 and matches
        // `showRatetime`.
        _getRewordTimes = PlayerPrefs.GetInt(PlayerPrefs_RewardTimes_Path, 0) + 1;
        PlayerPrefs.SetInt(PlayerPrefs_RewardTimes_Path, _getRewordTimes);
        if (System.Array.IndexOf(showRatetime, _getRewordTimes) >= 0 && PlayerPrefs.GetInt(PlayerPrefs_DidRate_Path, 0) == 0 && GoRate != null)
        {
            GoRate();
        }
    }
    public void ShowRewardedVideoWithOutRate()
    {
        PauseBGM();
        Advertisement.Instance.ShowRewardedVideo();
    }

    void PauseBGM()
    {
        // True when music is turned off in preferences; kept so `ResumeBGM` can restore it.
        _bgmOldState = !(PlayerPrefs.GetInt(StaticValue.GameSelect_Music, 1) == 1);
        AudioManager.instance.SetBGM(false);
    }
    void ResumeBGM()
    {
        AudioManager.instance.SetBGM(_bgmOldState);
    }
    /// <summary>
    /// Stores a fixed gold amount that overrides the callback's value for the next reward.
    /// </summary>
    void ShowRewardedVideo(int rewardGold)
    {
        _rewardGold = rewardGold;
        ShowRewardedVideo();
    }
    // Use this for initialization
    void Start()
    {
        //监听视频解约结果类型
        Advertisement.Instance.rewardedDelegate += GetReword;
    }

    void GetReword(string message)
    {
        // The message must be integer text; `int.Parse` throws otherwise.
        int gold = int.Parse(message);
        ResumeBGM();
        if (GetRewordGold != null)
        {
            // A pending override wins and is reset to −1, so the next reward uses the reported
            // amount again.
            if (_rewardGold > 0)
            {
                GetRewordGold(_rewardGold);
                _rewardGold = -1;
            }
            else
            {
                GetRewordGold(gold);
            }
            _lastTimeCallAdmob = Time.time;
        }
    }
    /// <summary>
    ///  添加视频收费的
    /// </summary>
    /// <param name="listener"></param>
    public void AddVideoListener(BaseDelegateInt listener)
    {
        // Assignment replaces any earlier listener rather than adding one.
        GetRewordGold = listener;
    }

    public void RemoveVideoListener()
    {
        GetRewordGold = null;
    }
    public void ShowAppRate()
    {
        // The flag is stored before the Java call, so the rating screen opens at most once unless
        // the keys are cleared.
        bool isFirstRate = PlayerPrefs.GetInt(PlayerPrefs_DidRate_Path, 0) == 0;
        if (isFirstRate)
        {
            PlayerPrefs.SetInt(PlayerPrefs_DidRate_Path, 1);
            Advertisement.Instance.ShowRateApp();

        }
        else
        {
        }

    }


    public void Kill_ADPlayerPrefs()
    {
        // Clears both stored keys so the rating prompt and reward counting start over.
        PlayerPrefs.DeleteKey(PlayerPrefs_DidRate_Path);
        PlayerPrefs.DeleteKey(PlayerPrefs_RewardTimes_Path);
    }
    public void ShowChartboostInterstitial()
    {
        Advertisement.Instance.ShowChartboostInterstitial();
    }

    /// <summary>
    /// 显示Flurry统计分析
    /// </summary>
    public void FlurryLogEvent(int index)
    {
        Advertisement.Instance.FlurryLogEvent(index);
    }

}
