using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// GSAdvertisement: the rate prompt at the 3rd, 11th and 22nd rewarded video until rated; a video's reward goes to the
// latest listener only, and the music comes back as the settings have it; the settle's interstitial at most once in 50 s.
public class AdvertisementTests
{
	[Fact]
	public void RatePromptAtRewardCountsUntilRated ()
	{
		Play.Start ();
		GSAdvertisement ads = GSAdvertisement.instance;
		var prompts = new List<int> ();
		int videos = 0;
		ads.GoRate += () => prompts.Add (videos);
		ads.ShowRewardedVideoWithOutRate (); // a save-me or double-coins video is not counted
		for (videos = 1; videos <= 22; videos++)
			ads.ShowRewardedVideo ();
		Assert.Equal (new[] { 3, 11, 22 }, prompts);

		ads.ShowAppRate ();
		PlayerPrefs.SetInt ("PlayerPrefs_RewardTimes_Path", 2);
		ads.ShowRewardedVideo ();
		Assert.Equal (3, prompts.Count);
	}

	[Fact]
	public void RewardGoesToTheLatestListenerAndMusicFollowsTheSetting ()
	{
		Play.Start ();
		GSAdvertisement ads = GSAdvertisement.instance;
		AudioSource music = AudioManager.instance.Bgm.myAudio;
		var paid = new List<string> ();
		ads.AddVideoListener (g => paid.Add ("first " + g));
		ads.AddVideoListener (g => paid.Add ("second " + g));
		ads.ShowRewardedVideo ();
		Assert.Equal (new[] { "second " + AndroidJavaObject.VideoReward }, paid);
		Assert.False (music.mute);

		PlayerPrefs.SetInt (StaticValue.GameSelect_Music, 0);
		ads.RemoveVideoListener ();
		ads.ShowRewardedVideoWithOutRate ();
		Assert.Single (paid);
		Assert.True (music.mute);
	}

	[Fact]
	public void SettleInterstitialAtMostOnceInFiftySeconds ()
	{
		Engine.Reset ();
		FieldInfo last = typeof(Advertisement).GetField ("_lastFullScreenADPlayTime", BindingFlags.NonPublic | BindingFlags.Instance);
		foreach (float now in new[] { 30f, 60f, 100f, 110f }) {
			Time.realtimeSinceStartup = now;
			GSAdvertisement.instance.ShowAdmobIntertitial ();
		}
		Assert.Equal (110, last.GetValue (Advertisement.Instance));
		Time.realtimeSinceStartup = 150;
		GSAdvertisement.instance.ShowAdmobIntertitial ();
		Assert.Equal (110, last.GetValue (Advertisement.Instance));
	}
}
