/*
 * Drives whole dives in the normal mode and checks the judge, the result panel, the announcer,
 * coins, the save-me offer, settlement and the first-play help. Each test starts a game with
 * Play.Start and a Btn_Play click. Time then advances only through Until, DiveAndEnter and
 * Play.Wait. In<T> reports which diver state component is enabled, and Until turns such a check
 * into a wait with a timeout. DiveAndEnter chains two of those waits around one leap, and
 * MenuTests reuses it and Until.
 */
using System;
using UnityEngine;
using Xunit;

// Dives in the normal mode, played as the typed commands play them.
public class DiveTests
{
	static GameObject Diver { get { return PlayerControll.instance.player; } }

	/// <summary>
	/// A state is current when its component is enabled. In&lt;OnWaterState&gt;, for example, turns
	/// true once the diver is in the water, and it can be passed straight to Until as a
	/// Func&lt;bool&gt;.
	/// </summary>
	static bool In<T> () where T : BaseState
	{
		return Diver.GetComponent<T> ().enabled;
	}

	// Runs frames until done (at most max seconds of game time).
	internal static void Until (Func<bool> done, float max = 20f)
	{
		// The frame budget is max divided by Engine.FixedStep, rounded to the nearest int. done is
		// checked before each frame, so a condition that is already true runs no frame, and a
		// budget that rounds to 0 runs none either.
		for (int i = Mathf.RoundToInt (max / Engine.FixedStep); i > 0 && !done (); i--)
			Engine.Frame ();
		// done is evaluated once more here, so it should only read state. A condition still false
		// after the budget fails the test with "timed out" instead of hanging.
		Assert.True (done (), "timed out");
	}

	// One dive from the spot the diver stands on, as a player would: leap, then tuck for tuck seconds (0: no tuck).
	internal static void DiveAndEnter (float tuck = 0.4f)
	{
		Until (In<OnGroundState>);
		// tuck 0 takes the else branch: one 0.6 s press and no second touch.
		// DiveWithoutTuckFailsWithItsRetryHint expects that dive to be judged F_DidNotTuck.
		if (tuck > 0)
			Play.Dive (0.6f, 0.7f, tuck);
		else {
			Play.Touch (true);
			Play.Wait (0.6f);
			Play.Touch (false);
		}
		Until (In<OnWaterState>);
	}

	static GamePanel Game { get { return (GamePanel)UIManager.instance.GetPanelByType<GamePanel> (); } }

	static float Ledges ()
	{
		return EdgeControll.instance.rightEdge.position.x - EdgeControll.instance.leftEdge.position.x;
	}

	[Fact]
	public void NormalDivesAreJudgedGoOnFromTheNextSpotAndCloseTheLedgesEachRound ()
	{
		Play.Start ();
		Play.Click ("Btn_Play");
		Until (In<OnGroundState>);
		float ledges = Ledges ();
		// After dive n the diver must stand at spot n, and its height is compared with
		// getPos(true, spot % 4). The fourth dive therefore wraps and is checked against position
		// 0.
		for (int spot = 1; spot <= 4; spot++) {
			DiveAndEnter (0.2f);
			JumpResult result = JumpJudger.instance.jumpResult;
			// A success is any result at or above S_Ok in the enum order, and grad must equal that
			// result's int value.
			Assert.True (result >= JumpResult.S_Ok, result.ToString ());
			Assert.Equal ((int)result, JumpJudger.instance.grad);
			Assert.True (JumpJudger.instance.flips >= 0.5f);
			Assert.True (Game.jumpResultGroup_Success.activeSelf);
			Assert.Same (Game.resultSprites [(int)result], Game.jumpResult_Success.sprite);
			Assert.Equal (JumpJudger.instance.flips + "", Game.jumpSult_jumpScore_Flips.text);
			AnnouncePlayer announcer = AudioManager.instance.announcer;
			// The announcement must be one of the first four clips of newAnnouceClips. The ledges
			// must not move within the round; they close only after the fourth dive, as the check
			// after the loop shows.
			Assert.Contains (announcer.myAudio.clip, announcer.newAnnouceClips.GetRange (0, 4));
			Assert.Equal (ledges, Ledges ());
			Until (In<OnGroundState>);
			Assert.Equal (spot, GameControll.instance._posIndex);
			Assert.Equal (PosManager.instance.getPos (true, spot % 4).y, Diver.transform.position.y, 2);
		}
		Assert.True (Ledges () < ledges);
	}

	// A held tuck freezes just before the clip's end, so the body stays closed.
	[Fact]
	public void AHeldTuckStaysClosed ()
	{
		Play.Start ();
		Play.Click ("Btn_Play");
		Until (In<OnGroundState>);
		Play.Touch (true);
		Play.Wait (0.6f);
		Play.Touch (false);
		Play.Wait (0.7f);
		Play.Touch (true);
		Play.Wait (1f);
		AnimatorStateInfo held = Diver.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0);
		// normalizedTime below 1 means the tuck clip has not reached its end, although the second
		// press has lasted a full second.
		Assert.True (held.IsTag ("Tuck") && held.normalizedTime < 1f, held.normalizedTime + "");
	}

	[Fact]
	public void DiveWithoutTuckFailsWithItsRetryHint ()
	{
		Play.Start ();
		Play.Click ("Btn_Play");
		DiveAndEnter (0);
		Assert.Equal (JumpResult.F_DidNotTuck, JumpJudger.instance.jumpResult);
		Assert.True (Game.jumpResultGroup_Faile.activeSelf);
		Assert.False (Game.jumpResultGroup_Success.activeSelf);
		Assert.Same (Game.resultSprites [1], Game.jumpResult_Faile.sprite);
		Assert.True (Game.helpTip.enabled);
		Assert.Equal ("Press and release at once!", Game.helpTip.text);
		Assert.Equal (0f, GameControll.instance.totalFlips);
	}

	[Fact]
	public void CoinsOnThePathAreCollectedInFlightAndCounted ()
	{
		Play.Start ();
		Play.Click ("Btn_Play");
		Until (In<OnGroundState>);
		GameObject coin = CoinControll.instance.coinPool [0];
		Assert.True (coin.activeSelf);
		Assert.Equal (0, GameControll.instance.getCoins);
		DiveAndEnter ();
		Assert.False (coin.activeSelf);
		Assert.Equal (1, JumpJudger.instance.getCoin);
		Assert.Equal (1, GameControll.instance.getCoins);
	}

	[Fact]
	public void SaveMeVideoContinuesTheRunOnce ()
	{
		Play.Start ();
		Play.Click ("Btn_Play");
		DiveAndEnter ();
		DiveAndEnter (0);
		// The first dive succeeds and the second, untucked, fails; 2.5 s later the save tip must
		// be up. After saving, the diver stands again at spot 1, the spot the successful dive
		// reached.
		Play.Wait (2.5f);
		Assert.NotNull (Show.FindActive ("Tip_Save"));
		Play.Click ("Btn_Save");
		Assert.Null (Show.FindActive ("Tip_Save"));
		Until (In<OnGroundState>);
		Assert.IsType<GamePanel> (UIManager.instance.currentPanel);
		Assert.Equal (1, GameControll.instance._posIndex);
		Assert.Equal (PosManager.instance.getPos (true, 1).y, Diver.transform.position.y, 2);
		DiveAndEnter (0);
		// A second failure in the same run gets no save offer and goes straight to the settle
		// panel.
		Play.Wait (2.5f);
		Assert.Null (Show.FindActive ("Tip_Save"));
		Assert.IsType<SettlePanel> (UIManager.instance.currentPanel);
	}

	[Fact]
	public void SettlePaysTheRunIntoGoldAndDoublesFlipCoinsByVideo ()
	{
		Play.Start ();
		Play.Click ("Btn_Play");
		DiveAndEnter ();
		DiveAndEnter (0);
		Play.Wait (2.5f);
		Play.Click ("SaveCancle");
		int coins = GameControll.instance.getCoins, flipCoins = GameControll.instance.entryGolds;
		Assert.True (coins > 0 && flipCoins > 0);
		Assert.IsType<SettlePanel> (UIManager.instance.currentPanel);
		// Only the successful first dive counts, so the jump count is 1, and on a fresh save it is
		// a new best.
		Assert.Equal ("1", Show.FindActive ("JumpTimes").GetComponent<UnityEngine.UI.Text> ().text);
		Assert.Equal ("New", Show.FindActive ("BestJumpTimes").GetComponent<UnityEngine.UI.Text> ().text);
		Assert.Equal (1, GameDataManager.instance.GetBestScore_JumpTimes ());
		Assert.Equal (coins + flipCoins, GameDataManager.instance.GetGold ());
		// entryGolds is paid once on top of the collected coins, and Btn_Double pays it a second
		// time and then hides itself.
		Play.Click ("Btn_Double");
		Assert.Equal (coins + 2 * flipCoins, GameDataManager.instance.GetGold ());
		Assert.Null (Show.FindActive ("Btn_Double"));
	}

	[Fact]
	public void FirstPlayHelpShowsItsTipsInOrderAndMakesASafeJump ()
	{
		Play.Start (false);
		Play.Click ("Btn_Play");
		UI_Help help = Game.help;
		Until (In<OnGroundState>);
		// The help's first tip must show as soon as the diver lands. A tap moves it to TipTow at
		// once, and TipTree follows on its own before the camera moves to within 0.5 of the
		// highlight plane's CameraData position.
		Assert.IsType<UI_Help_One> (help.currentTip);
		Assert.True (help.currentTip.GetComponent<UnityEngine.UI.Image> ().enabled);
		Play.Touch (true);
		Play.Touch (false);
		Assert.IsType<UI_HelpIterm_TipTow> (help.currentTip);
		Until (() => help.currentTip is UI_HelpIterm_TipTree);
		GameObject plane = EdgeControll.instance.hightLightPlane;
		Until (() => Vector3.Distance (Camera.main.transform.position, plane.GetComponent<CameraData> ().pos) < 0.5f);
		Assert.True (plane.activeSelf);
		Until (In<OnSkyState>);
		Assert.IsType<UI_HelpIterm_Four> (help.currentTip);
		Assert.Equal (-1, PlayerPrefs.GetInt (StaticValue.GameData_FirstPlay));
	}
}
