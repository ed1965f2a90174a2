using UnityEngine;
using Xunit;

// JumpJudger on the ground scene's diver: the order of failures, the grade bands and the flips, and which results count.
// The dive is a real leap from the first spot; once judging is armed the game clock is stopped so the pose at entry
// is the test's, then JudgerTrigger is called as the water's trigger does.
public class JumpJudgerTests
{
	static JumpJudger Airborne ()
	{
		Play.Start ();
		Play.Click ("Btn_Play");
		Play.Wait (1f);
		Play.Touch (true);
		Play.Wait (0.8f);
		Play.Touch (false);
		for (int i = 0; i < 60 && !JumpJudger.instance.isJudging; i++)
			Engine.Frame ();
		Assert.True (JumpJudger.instance.isJudging);
		Time.timeScale = 0f;
		return JumpJudger.instance;
	}

	static void Rearm (JumpJudger judger, bool tuck)
	{
		judger.JudgePerPare ();
		judger.JudgeStart ();
		if (tuck) {
			Input.SetMouse (true);
			Engine.Frame ();
			Input.SetMouse (false);
			Engine.Frame ();
		}
	}

	// Enters at x with the judged part turned angle degrees about the dive plane's normal (z).
	static JumpResult Enter (JumpJudger judger, float x, float angle)
	{
		judger.judgePart.position = new Vector3 (x, 0f, 0f);
		judger.judgePart.rotation = Quaternion.Euler (0f, 0f, angle);
		judger.JudgerTrigger ();
		Assert.False (judger.isJudging);
		return judger.jumpResult;
	}

	[Fact]
	public void FailuresAreCheckedNoTuckThenStillTuckingThenRangeThenFacing ()
	{
		JumpJudger judger = Airborne ();
		// A press held over from before the judged fall is no tuck, although it would also count as still tucking.
		Input.SetMouse (true);
		Engine.Frame ();
		Rearm (judger, false);
		Engine.Frame ();
		Assert.Equal (JumpResult.F_DidNotTuck, Enter (judger, 20f, 80f));
		Input.SetMouse (false);
		Engine.Frame ();

		Rearm (judger, true);
		Input.SetMouse (true);
		Engine.Frame ();
		Assert.Equal (JumpResult.F_StillTucking, Enter (judger, 20f, 80f));
		Input.SetMouse (false);
		Engine.Frame ();

		Rearm (judger, true);
		Assert.Equal (JumpResult.F_OutRange, Enter (judger, 20f, 80f));
		Rearm (judger, true);
		Assert.Equal (JumpResult.F_Back, Enter (judger, 7f, 80f));
		Rearm (judger, true);
		Assert.Equal (JumpResult.F_Belly, Enter (judger, 7f, -80f));
		// Judging is over: a second trigger in the same fall changes nothing.
		judger.GotHitTrigger ();
		Assert.Equal (JumpResult.F_Belly, judger.jumpResult);
	}

	// A diver without a JudgePart is judged by its body, as JudgePerPare falls back to it.
	[Fact]
	public void WithoutAJudgePartTheBodyIsJudged ()
	{
		JumpJudger judger = Airborne ();
		Object.DestroyObject (PlayerControll.instance.player.GetComponentInChildren<JudgePart> ());
		Engine.Frame ();
		Rearm (judger, true);
		Assert.Same (PlayerControll.instance.player.transform, judger.judgePart);
		Assert.Equal (JumpResult.Perfect, Enter (judger, 7f, 0f));
	}

	[Theory]
	[InlineData (0f, 10)]
	[InlineData (12f, 9)]
	[InlineData (150f, 8)]
	[InlineData (59f, 6)]
	public void GradeBandsAreTwelveDegreesWideAndFeetFirstFolds (float angle, int grade)
	{
		JumpJudger judger = Airborne ();
		Rearm (judger, true);
		Assert.Equal ((JumpResult)grade, Enter (judger, 7f, angle));
		Assert.Equal (grade, judger.grad);
	}

	[Fact]
	public void FlipsAreHalfTurnsRoundedAndOnlySuccessesCount ()
	{
		JumpJudger judger = Airborne ();
		Transform diver = PlayerControll.instance.player.transform;
		Rearm (judger, true);
		for (int i = 1; i <= 17; i++) {
			diver.rotation = Quaternion.Euler (0f, 0f, -30f * i);
			Engine.Frame ();
		}
		Assert.Equal (JumpResult.Perfect, Enter (judger, 7f, 0f));
		Assert.Equal (1.5f, judger.flips);
		Assert.Equal (1.5f, GameControll.instance.totalFlips);

		Rearm (judger, false);
		for (int i = 1; i <= 12; i++) {
			diver.rotation = Quaternion.Euler (0f, 0f, -30f * i);
			Engine.Frame ();
		}
		Assert.Equal (JumpResult.F_DidNotTuck, Enter (judger, 7f, 0f));
		Assert.Equal (1.5f, GameControll.instance.totalFlips);
	}
}
