using System.Collections.Generic;
using UnityEngine;
using Xunit;

// UI_LevelTargets.CheckFinish: the first goal alone, or any three goals, finish a level.
// CheckTouchTagert: with a buoy goal, a save is offered only while the jumps left cover the buoys left.
public class LevelTargetsTests
{
	static TargetData Goal (int type, float target, float done)
	{
		return new TargetData { type = type, targetCount = target, finishCount = done };
	}

	[Fact]
	public void FirstGoalAloneOrAnyThreeFinish ()
	{
		Engine.Reset ();
		UI_LevelTargets targets = new GameObject ("targets").AddComponent<UI_LevelTargets> ();
		targets.targetDatas = new List<TargetData> { Goal (1, 3, 3), Goal (2, 2, 0), Goal (4, 1, 0), Goal (6, 5, 0) };
		Assert.True (targets.CheckFinish ());
		targets.targetDatas [0].finishCount = 2;
		targets.targetDatas [1].finishCount = 2;
		targets.targetDatas [2].finishCount = 1;
		Assert.False (targets.CheckFinish ());
		targets.targetDatas [3].finishCount = 5;
		Assert.True (targets.CheckFinish ());
		Assert.Equal (3, targets.finishCount);
	}

	[Fact]
	public void SaveOnlyWhileJumpsLeftCoverTheBuoysLeft ()
	{
		Play.Start ();
		LevelData.instance.ChangeData (0, (int)LevelState.OneStar);
		Play.Click ("Btn_PlaySeconModel");
		Play.Click ("UI_LevelIterm(Clone)#2"); // level 1: Jumps 3, Touch 1, PerfectJump 8
		Play.Wait (1f);
		UI_LevelTargets targets = UIManager.instance.GetComponentInChildren<UI_LevelTargets> ();
		TargetData jumps = targets.targetDatas [0], buoys = targets.targetDatas [1];
		Assert.Equal (3, buoys.type);
		jumps.finishCount = 2;
		Assert.True (targets.CheckTouchTagert ());
		jumps.finishCount = 3;
		Assert.False (targets.CheckTouchTagert ());
		GameControll game = GameControll.instance;
		game._posIndex = 1;
		Assert.False (game.CallSave ());
		buoys.finishCount = 1;
		Assert.True (game.CallSave ());

		// Without a buoy goal (level 0) the check passes with no jumps left.
		LevelData.instance.chooseLevel = 0;
		targets.GetTarget ();
		targets.targetDatas [0].finishCount = targets.targetDatas [0].targetCount;
		Assert.True (targets.CheckTouchTagert ());
	}
}
