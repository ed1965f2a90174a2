/*
 * Checks how LevelData reads its level table and lock states: the parsed targets, positions and
 * modes, the states loaded from PlayerPrefs with their cap and unlock rules, and ChangeData's
 * raise-only saving. Each test calls Engine.Reset before touching LevelData.instance.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// LevelData.xml read through Resources.Load; lock state from PlayerPrefs, ReCheck and ChangeData.
public class LevelDataTests
{
	[Fact]
	public void ParsesTargetsPositionsModeAndFirstLevelUnlocked ()
	{
		Engine.Reset ();
		var levels = LevelData.instance.levelDatas;
		Assert.Equal (6, levels.Count);
		// Level 0: LevelIndex and Pos are no targets; Jumps 2, TotalFilips 1, OneJumpFlip 1 are.
		Assert.Equal (new[] { 1, 2, 4 }, levels [0].targetDatas.Select (t => t.type));
		Assert.Equal (new[] { 2f, 1f, 1f }, levels [0].targetDatas.Select (t => t.targetCount));
		Assert.Equal (new[] { 2, 3 }, levels [2].posData);
		Assert.Equal (new[] { LevelMode.normal, LevelMode.normal, LevelMode.gold, LevelMode.normal, LevelMode.normal, LevelMode.gold },
			levels.Select (l => l.mode));
		Assert.Equal (LevelState.UnLock, levels [0].state);
		Assert.All (levels.Skip (1), l => Assert.Equal (LevelState.Lock, l.state));
		Assert.False (LevelData.instance.GetLockStateByIndex (1));
	}

	[Fact]
	public void SavedStatesAreCappedAndAStarredLevelUnlocksTheNext ()
	{
		Engine.Reset ();
		// A saved 9 lies past the top state and must read back as FullStar. Level 2, now starred,
		// must unlock level 3 and store that unlock.
		PlayerPrefs.SetInt (StaticValue.LevelState + 2, 9);
		PlayerPrefs.SetInt (StaticValue.LevelState + 4, (int)LevelState.UnLock);
		var levels = LevelData.instance.levelDatas;
		Assert.Equal (LevelState.FullStar, levels [2].state);
		Assert.Equal (LevelState.UnLock, levels [3].state);
		Assert.Equal ((int)LevelState.UnLock, PlayerPrefs.GetInt (StaticValue.LevelState + 3));
		// Merely unlocked levels (0 and 4) open nothing.
		Assert.Equal (LevelState.Lock, levels [1].state);
		Assert.Equal (LevelState.Lock, levels [5].state);
	}

	[Fact]
	public void ChangeDataOnlyRaisesSavesAndUnlocksTheNextOnce ()
	{
		Engine.Reset ();
		LevelData data = LevelData.instance;
		// Raising level 1 to TwoStar saves it and also unlocks and saves level 2. A later lower
		// value for level 1 is ignored.
		data.ChangeData (1, (int)LevelState.TwoStar);
		Assert.Equal (LevelState.TwoStar, data.levelDatas [1].state);
		Assert.Equal ((int)LevelState.TwoStar, PlayerPrefs.GetInt (StaticValue.LevelState + 1));
		Assert.Equal (LevelState.UnLock, data.levelDatas [2].state);
		Assert.Equal ((int)LevelState.UnLock, PlayerPrefs.GetInt (StaticValue.LevelState + 2));

		data.ChangeData (1, (int)LevelState.OneStar);
		Assert.Equal (LevelState.TwoStar, data.levelDatas [1].state);
		Assert.Equal ((int)LevelState.TwoStar, PlayerPrefs.GetInt (StaticValue.LevelState + 1));
		data.ChangeData (1, (int)LevelState.FullStar);
		// ChangeDataIndexs lists each changed index once and in order: 1, then 2, the level it
		// unlocked. Raising level 1 again to FullStar adds no second 1.
		Assert.Equal (new[] { 1, 2 }, data.ChangeDataIndexs);

		// The last level and indexes outside the table change nothing beyond themselves.
		data.ChangeData (5, (int)LevelState.OneStar);
		data.ChangeData (6, (int)LevelState.OneStar);
		data.ChangeData (-1, (int)LevelState.OneStar);
		Assert.Equal (new[] { 1, 2, 5 }, data.ChangeDataIndexs);
		Assert.False (PlayerPrefs.HasKey (StaticValue.LevelState + 6));
	}
}
