using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Settings, editor panel, language, back key, ads and the spin panel, driven from
// the main menu as the typed commands do.
public class SettingsAndAdsTests
{
	static bool Active (string name)
	{
		GameObject go = Show.FindActive (name);
		return go != null && go.activeInHierarchy;
	}

	static string TextOf (string name)
	{
		return Show.FindActive (name).GetComponent<Text> ().text;
	}

	static void Back ()
	{
		Input.PressKey (KeyCode.Escape);
		Engine.Frame ();
	}

	static void Reload ()
	{
		SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex);
		Play.Wait (1);
	}

	// A settings toggle is saved, the music mutes, and the next load of the ground keeps it muted; with the
	// result banner off, the next dive starts from the next spot.
	[Fact]
	public void MusicToggleIsSavedAndMutesTheMusic ()
	{
		Play.Start ();
		Play.Click ("Btn_Go_SelectPanel");
		Play.Click ("Toggle_Music");
		Assert.Equal (-1, PlayerPrefs.GetInt (StaticValue.GameSelect_Music, 1));
		Assert.True (AudioManager.instance.Bgm.myAudio.mute);
		Assert.False (AudioManager.instance.soundFX.myAudio.mute);
		Assert.Equal ("Off", Show.FindActive ("Toggle_Music").GetComponent<Image> ().sprite.name);
		Reload ();
		Assert.True (AudioManager.instance.Bgm.myAudio.mute);
		Play.Click ("Btn_Go_SelectPanel");
		Play.Click ("Toggle_JumpResult");
		Play.Click ("Btn_Back");
		Play.Click ("Btn_Play");
		DiveTests.DiveAndEnter (0.2f);
		DiveTests.Until (() => PlayerControll.instance.player.GetComponent<OnGroundState> ().enabled);
		Assert.Equal (PosManager.instance.getPos (true, 1).y, PlayerControll.instance.player.transform.position.y, 2);
	}

	// The editor panel's buttons: +1000 gold, language cycle, real-time switch, unlocks, clear data.
	[Fact]
	public void EditorPanelButtonsChangeTheSavedData ()
	{
		Play.Start ();
		Play.Click ("GoEditor");
		Play.Click ("AddCoin");
		Assert.Equal ("1000", TextOf ("Gold"));
		Play.Click ("ChangeLanguage");
		Assert.True (MonoBehaviorSingletonCarrier.instance.ChineseMode);
		Play.Click ("ChangeRealTimeLanguageCheck");
		Assert.True (MonoBehaviorSingletonCarrier.instance.RealTimeCheckLanguage);
		LevelData.instance.ChangeData (0, 3); // the first level passed with stars
		Play.Click ("UnLockAllLevel");
		Play.Click ("Btn_Back");
		Play.Click ("Btn_PlaySeconModel");
		UI_LevelIterm[] cells = Show.FindActive ("Grid").GetComponentsInChildren<UI_LevelIterm> ();
		Assert.Equal ((LevelState)3, cells [0].state);
		for (int i = 1; i < LevelData.instance.levelDatas.Count; i++)
			Assert.Equal (LevelState.UnLock, cells [i].state);
		Play.Click ("Btn_Back");
		Play.Click ("GoEditor");
		Play.Click ("UnLockIterm");
		Assert.Equal (1, PlayerPrefs.GetInt (StaticValue.GameShop + "2_7", 0));
		Play.Click ("ClearData");
		Assert.Equal ("0", TextOf ("Gold"));
		Assert.Equal (0, GameDataManager.instance.GetGold ());
		Assert.False (PlayerPrefs.HasKey (StaticValue.LevelState + "1"));
		Assert.False (MonoBehaviorSingletonCarrier.instance.ChineseMode);
	}

	// In Chinese mode, here from the system language, the menu's title sprite, and the game panel's texts and
	// their font, are swapped.
	[Fact]
	public void ChineseModeSwapsSpritesTextsAndFonts ()
	{
		Play.Start ();
		CultureInfo culture = CultureInfo.CurrentUICulture;
		CultureInfo.CurrentUICulture = new CultureInfo ("zh-TW");
		try {
			Reload ();
			Assert.Equal ("MainPanel.changeSrpite 0", Show.FindActive ("Title").GetComponent<Image> ().sprite.name);
			Play.Click ("Btn_Play");
			Text label = Show.FindActive ("Label_Jump").GetComponent<Text> ();
			Assert.Equal ("跳跃", label.text);
			Assert.Same (UIManager.instance.fontC, label.font);
			// English set in the editor, with real-time checking on, keeps the English sprites and texts.
			PlayerPrefs.SetInt ("GameLanguage", 2);
			PlayerPrefs.SetInt ("RealTimeCheckLanguage", 1);
			Reload ();
			Play.Click ("Btn_Go_SelectPanel");
			Assert.Equal ("On", Show.FindActive ("Toggle_Music").GetComponent<Image> ().sprite.name);
			Play.Click ("Btn_Back");
			Play.Click ("Btn_Play");
			Assert.NotEqual ("跳跃", TextOf ("Label_Jump"));
		} finally {
			CultureInfo.CurrentUICulture = culture;
		}
	}

	// Escape clicks the top-most active exit button; ESCControll runs only its newest delegate.
	[Fact]
	public void EscapeClicksTheTopExitButtonAndRunsTheNewestDelegate ()
	{
		Play.Start ();
		Play.Click ("Btn_Go_SelectPanel");
		Back ();
		Assert.True (Active ("MainPanel") && !Active ("SelectPanel"));
		string ran = "";
		ESCControll.instance.dels.addDelegate (() => ran += "old");
		ESCControll.instance.dels.addDelegate (() => ran += "new");
		Back ();
		Assert.True (Active ("ExitPanel"));
		Assert.Equal ("new", ran);
		Back ();
		Assert.False (Active ("ExitPanel"));
		Assert.Equal ("newold", ran);
	}

	// The third watched video brings up the rate prompt; once rated, it never shows again.
	[Fact]
	public void RatePromptShowsAtTheThirdRewardAndOnlyOnce ()
	{
		Play.Start ();
		Play.Click ("Btn_Go_Shop_GroundPanel");
		Play.Click ("ShowGold");
		Play.Click ("ShowGold");
		Assert.False (Active ("Tip_Rate"));
		Play.Click ("ShowGold");
		Assert.True (Active ("Tip_Rate"));
		Play.Click ("Btn_ShowRate");
		for (int i = 4; i <= 11; i++)
			Play.Click ("ShowGold");
		Assert.False (Active ("Tip_Rate"));
		Assert.Equal (1100, GameDataManager.instance.GetGold ());
	}

	// Each spin is paid for, every third spin paid for steps the cost up, and one not paid for is not counted.
	[Fact]
	public void SpinCostStepsUpWithTheSpinsPaidFor ()
	{
		Play.Start ();
		GameDataManager.instance.AddGold (100);
		Play.Click ("Btn_Go_SpinPanel");
		Assert.Equal ("20", TextOf ("CostGold"));
		for (int i = 0; i < 3; i++)
			Play.Click ("Btn_Spin");
		Assert.Equal (40, GameDataManager.instance.GetGold ());
		Assert.Equal ("30", TextOf ("CostGold"));
		Play.Click ("Btn_Spin");
		Play.Click ("Btn_Spin"); // 30 asked of 10: refused, not counted
		Assert.Equal (10, GameDataManager.instance.GetGold ());
		Assert.Equal (4, PlayerPrefs.GetInt (StaticValue.GameData_SpinTimes, 0));
	}
}
