/*
 * Plays the menus by clicking named objects: the start scene with its chosen ground, the challenge
 * levels and their settlement, the pause dialog, the diver shop and the gold counter. Dives reuse
 * DiveTests.DiveAndEnter and DiveTests.Until. Screen changes are followed by reading the current
 * panel from UIManager.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The start, the challenge, the pause dialog, the shops and the gold counter.
public class MenuTests
{
	static BasePanel Current { get { return UIManager.instance.currentPanel; } }

	[Fact]
	public void StartOpensTheChosenGroundWithMenuMusicAndBanner ()
	{
		Engine.Reset ();
		// Ground ID 2, saved before scene 0 loads, must leave GameScene_Glacier as the active
		// scene after 3 s.
		PlayerPrefs.SetInt (StaticValue.GameChoose_GroundID, 2);
		Scenes.RegisterAll ();
		SceneManager.LoadScene (0);
		Play.Wait (3);
		Assert.Equal ("GameScene_Glacier", SceneManager.GetActiveScene ().name);
		Assert.IsType<MainPanel> (Current);
		Assert.NotNull (Show.FindActive ("Btn_Play"));
		BGMPlayer bgm = AudioManager.instance.Bgm;
		Assert.Same (bgm.clips [0], bgm.myAudio.clip);
		Assert.True (bgm.myAudio.isPlaying);
		// The banner flag is private, so it is read by reflection on the GSAdvertisement instance;
		// renaming that field breaks this lookup.
		FieldInfo banner = typeof (GSAdvertisement).GetField ("_AdmobIShowing", BindingFlags.NonPublic | BindingFlags.Instance);
		Assert.True ((bool)banner.GetValue (GSAdvertisement.instance));
	}

	[Fact]
	public void ChallengeLevelSettlesWithStarsSavedAndTheNextUnlocked ()
	{
		Play.Start ();
		Play.Click ("Btn_PlaySeconModel");
		Assert.IsType<LevelPanel> (Current);
		Assert.Equal (LevelState.Lock, Show.FindActive ("UI_LevelIterm(Clone)#2").GetComponent<UI_LevelIterm> ().state);
		Play.Click ("UI_LevelIterm(Clone)#1");
		Assert.Equal (GameMode.Challenge, GameControll.instance.gameMode);
		DiveTests.DiveAndEnter ();
		DiveTests.DiveAndEnter ();
		// Two default dives clear the challenge level. The settle panel must appear within 5 s,
		// with level 0 saved as FullStar and level 1 unlocked.
		DiveTests.Until (() => Current is SettlePanel, 5f);
		Assert.Equal ((int)LevelState.FullStar, PlayerPrefs.GetInt (StaticValue.LevelState + 0));
		Assert.Equal ((int)LevelState.UnLock, PlayerPrefs.GetInt (StaticValue.LevelState + 1));
		Assert.NotNull (Show.FindActive ("Btn_NextClick"));
		Play.Click ("Btn_NextClick");
		Assert.Equal (1, LevelData.instance.chooseLevel);
		Assert.IsType<GamePanel> (Current);
	}

	[Fact]
	public void ExitDialogPausesContinuesAndLeavesToTheMenu ()
	{
		Play.Start ();
		Play.Click ("Btn_Play");
		Play.Wait (0.1f); // the first camera move: the diver is still in its start state
		Play.Click ("Btn_Exit");
		Assert.NotNull (Show.FindActive ("Exit"));
		Assert.False (Show.FindActive ("Btn_Exit_Help").GetComponent<Image> ().enabled);
		// Opening the dialog freezes time with timeScale 0, and both Cancel and Sure must set it
		// back to 1.
		Assert.Equal (0f, Time.timeScale);
		Assert.Equal (GameState.Pause, GameControll.instance.gameState);
		Play.Click ("Btn_Exit_Cancel");
		Assert.Equal (1f, Time.timeScale);
		Assert.Null (Show.FindActive ("Exit"));
		Play.Click ("Btn_Exit");
		Play.Click ("Btn_Exit_Sure");
		Assert.IsType<MainPanel> (Current);
		Assert.Equal (GameState.OutOfGame, GameControll.instance.gameState);
		Assert.Equal (1f, Time.timeScale);
		Assert.False (PlayerControll.instance.player.activeSelf);
	}

	[Fact]
	public void DiverShopChecksGoldBuysSelectsAndChangesTheDiver ()
	{
		Play.Start ();
		Play.Click ("Btn_Go_Shop_PlayerPanel");
		Play.Click ("Btn_ItermClick_1");
		Assert.NotNull (Show.FindActive ("Tip_GetCoin"));
		Play.Click ("Btn_Close_GetCoin");
		// With no gold, the purchase opens Tip_GetCoin instead. After 600 is added, the confirmed
		// purchase must leave 100, and a click on the now owned item selects it and returns to the
		// main panel.
		GameDataManager.instance.AddGold (600);
		Play.Click ("Btn_ItermClick_1");
		Play.Click ("Btn_Yes");
		Assert.Equal (100, GameDataManager.instance.GetGold ());
		Assert.Equal (1, PlayerPrefs.GetInt (StaticValue.GameShop + (int)ItermType.Player + "_1"));
		Play.Click ("Btn_ItermClick_1");
		Assert.Equal (1, PlayerPrefs.GetInt (StaticValue.GameChoose_PlayerID));
		Assert.IsType<MainPanel> (Current);
		Play.Click ("Btn_Play");
		Assert.Equal (1, PlayerControll.instance.player.GetComponent<PlayerProperty> ().playerId);
	}

	[Fact]
	public void GoldCounterShowsGoldAndPaysAWatchedVideo ()
	{
		Play.Start ();
		Play.Click ("Btn_Go_Shop_PlayerPanel");
		// Clicking ShowGold must leave the balance at 100, and the counter text must match it.
		Play.Click ("ShowGold");
		Assert.Equal (100, GameDataManager.instance.GetGold ());
		Assert.Equal ("100", ShowGold.instance.gold.text);
		Assert.Equal (20f, ShowGold.instance.plusBtn.rectTransform.anchoredPosition.x);
	}
}
