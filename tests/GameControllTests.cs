using UnityEngine;
using Xunit;

// GameControll.posIndex (four-spot cycle, or the level's 1-based Pos list) and CallSave (one save a run, never on the first jump or in gold levels).
public class GameControllTests
{
	[Fact]
	public void PosIndexCyclesFourSpotsOrTheLevelsPositions ()
	{
		Engine.Reset ();
		GameControll game = GameControll.instance;
		game.gameMode = GameMode.Normal;
		game._posIndex = 5;
		Assert.Equal (1, game.posIndex);
		game.gameMode = GameMode.Challenge;
		LevelData.instance.chooseLevel = 4; // Pos 2, 3, 4
		int[] spots = new int[4];
		for (int i = 0; i < 4; i++) {
			game._posIndex = i;
			spots [i] = game.posIndex;
		}
		Assert.Equal (new[] { 1, 2, 3, 1 }, spots);
	}

	[Fact]
	public void OneSaveARunAndNoneBeforeTheFirstJumpPassed ()
	{
		Engine.Reset ();
		GameControll game = GameControll.instance;
		game.gameMode = GameMode.Normal;
		game._posIndex = 0;
		Assert.False (game.CallSave ());
		game._posIndex = 1;
		Assert.True (game.CallSave ());
		Assert.False (game.CallSave ());
	}

	[Fact]
	public void GoldLevelsNeverSave ()
	{
		Engine.Reset ();
		GameControll game = GameControll.instance;
		game.gameMode = GameMode.Challenge;
		LevelData.instance.chooseLevel = 2;
		game._posIndex = 1;
		Assert.False (game.CallSave ());
		game.gameMode = GameMode.Normal;
		Assert.True (game.CallSave ());
	}
}
