/*
 * Scene singleton that runs a round. Game_Start and Game_ReStart reset counters and edges, with
 * Start also respawning the player. Both then raise the start event and prepare a jump by moving
 * the edges, sending the player to its start state and spawning coins. Game_NextJump advances the
 * jump counter and moves the edges closer whenever the derived position index wraps to zero. It
 * also relays Game2UI and UI2Game events, tracks coins and gold earned this run, and decides
 * whether a save may be offered.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GameControll : BaseMonoBehaviorSceneSingleton<GameControll>
{
	[HideInInspector]
	public int _posIndex = 0;
	
	/// <summary>
	/// In challenge mode with level pos data, the counter walks that list cyclically and each entry
	/// is 1-based: posData {3,1} with _posIndex 3 gives posData[1] - 1 = 0. Otherwise it cycles 0
	/// to 3, so _posIndex 6 gives 2.
	/// </summary>
	public int posIndex {
		get {
			if (gameMode == GameMode.Challenge && LevelData.instance.getLevelTarget().posData.Count > 0) {
				return LevelData.instance.getLevelTarget().posData[_posIndex % LevelData.instance.getLevelTarget().posData.Count] - 1;
			}

			return _posIndex % 4;

		}
	}
	
	
	public int getCoins;
	public int entryGolds;
	public float totalFlips;
	public GameMode gameMode;
	public GameState gameState;
	
	
	protected override void Awake ()
	{
		base.Awake ();
		
		// Only one touch is reported at a time, which keeps the mouse-based input in BaseState
		// unambiguous.
		Input.multiTouchEnabled = false;
		
		GSAdvertisement.instance.InitAllAds ();
		
		// Random.Range with two ints excludes the maximum, so this delay is always 2 seconds.
		Invoke ("CallCharboost" , Random.Range (2 , 3));
	}

	
	/// <summary>
	/// Set when CallSave grants a save and cleared by each start or restart, so a run gets at most
	/// one save.
	/// </summary>
	private bool DidSave = false;
	
	private void CallCharboost ()
	{				
		if (GameSceneManager.instance.firstCome)
		{
			// The flag is cleared before the interstitial is shown, so only the first call in a
			// session shows it.
			GameSceneManager.instance.firstCome = false;
			GSAdvertisement.instance.ShowChartboostInterstitial ();			
		}
	}
	
	
	#region Event
	
	/// <summary>
	/// Each raise method in these regions invokes its event only when at least one handler is
	/// subscribed.
	/// </summary>
	public event BaseDelegateEmpty Game2UI_Handler_FirstTouchDown;

	public void Game2UI_FirstTouchDown ()
	{
		if (Game2UI_Handler_FirstTouchDown == null) {
			return;
		}

		if (Game2UI_Handler_FirstTouchDown.GetInvocationList ().Length > 0) {
			Game2UI_Handler_FirstTouchDown ();
		}
	}
	
	public event BaseDelegateEmpty Game2UI_Handler_PrepareJump;
		
	public void Game2UI_PrepareJump ()
	{
		if (Game2UI_Handler_PrepareJump != null) {
			Game2UI_Handler_PrepareJump ();
		}
	}
	
	public event BaseDelegateEmpty Game2UI_GameStart_Event;


	public void OnGameStart ()
	{
		if (Game2UI_GameStart_Event != null && Game2UI_GameStart_Event.GetInvocationList ().Length > 0) {
			Game2UI_GameStart_Event ();
		}
	}
	
	public event BaseDelegateEmpty Game2UI_GameOver_Event;

	public void OnGame2UI_GameOver_Event ()
	{
		if (Game2UI_GameOver_Event != null && Game2UI_GameOver_Event.GetInvocationList ().Length > 0) {
			Game2UI_GameOver_Event ();
		}
	}
	
	public event HelpDel Game2UI_Help_Event;

	
	public void OnGame2UI_Help (HelpMsg msg)
	{
		if (Game2UI_Help_Event != null && Game2UI_Help_Event.GetInvocationList ().Length > 0) {
			Game2UI_Help_Event (msg);
		}
	}
	
	#endregion Event
	
	#region Challenge Event

	public event BaseDelegateEmpty UI2Game_ChallengeOver_Handler;

	public void UI2Game_ChallengeOver ()
	{
		if (UI2Game_ChallengeOver_Handler != null && UI2Game_ChallengeOver_Handler.GetInvocationList ().Length > 0) {
			UI2Game_ChallengeOver_Handler ();
		}

	}
	
	public event BaseDelegateEmpty UI2Game_ChallengeRightAnswer_Handler;

	public void UI2Game_ChallengeRightAnswer ()
	{
		if (UI2Game_ChallengeRightAnswer_Handler != null && UI2Game_ChallengeRightAnswer_Handler.GetInvocationList ().Length > 0) {
			UI2Game_ChallengeRightAnswer_Handler ();
		}

	}
	#endregion Challenge Event
	
	
	[HideInInspector]
	public TargetData touchData;


	#region Game Loop
	
	
	
	
	/// <summary>
	/// Resets data and ground before respawning and entering the player, then raises the start
	/// event before the first jump is prepared.
	/// </summary>
	public void Game_Start ()
	{
		gameState = GameState.Playing;
		
		RestGameData ();
		RestGround ();
		RestPlayer ();
		
		OnGameStart ();
		
		DidSave = false;
		Game_Prepare_OneJump ();
	}


	
	/// <summary>
	/// Same sequence as Game_Start but keeps the current player object instead of fetching and
	/// re-entering it.
	/// </summary>
	public void Game_ReStart ()
	{
		gameState = GameState.Playing;
		
		RestGameData ();
		RestGround ();
		
		OnGameStart ();
		
		DidSave = false;
		Game_Prepare_OneJump ();
	}
	
	
	
	public void Game_Pause ()
	{
		gameState = GameState.Pause;
		// Stops scaled time; Game_Continue and GameExit set it back to 1.
		Time.timeScale = 0;
	}
	
	public void Game_Continue ()
	{
		gameState = GameState.Playing;
		Time.timeScale = 1;
	}
	



	/// <summary>
	/// when player jumps on the next pos.
	/// </summary>
	public void Game_NextJump ()
	{
		// The counter is bumped before posIndex is read, so outside challenge mode the edges close
		// in on the 4th, 8th and later multiples of four jumps.
		_posIndex++;
	
		if (posIndex == 0) {

			AudioManager.instance.soundFX.PlayClipWithIndex (24, false);
			EdgeControll.instance.GetCloser ();
		}
		
		Game_Prepare_OneJump ();
	}

	/// <summary>
	/// for challenges
	/// </summary>
	public void GameSave ()
	{
		// Re-prepares the current position without advancing _posIndex.
		Game_Prepare_OneJump ();
	}

	/// <summary>
	/// exit game
	/// </summary>
	public void GameExit ()
	{
		gameState = GameState.OutOfGame;
		// Restores time in case the game was left paused.
		Time.timeScale = 1;
		PlayerControll.instance.player.GetComponent<BasePlayerContext> ().currentState.Exit ();
		PlayerControll.instance.player.SetActive (false);
		CoinControll.instance.HideAll ();
	}

	/// <summary>
	/// Calls the save.
	/// </summary>
	/// <returns><c>true</c>, if save was calld, <c>false</c> otherwise.</returns>
	public bool CallSave ()
	{
		// Refuses a save in gold-mode challenges, after a save already granted this run, before
		// any jump has advanced _posIndex, or when a challenge target was not touched; only then
		// is DidSave set.
		if (gameMode == GameMode.Challenge && LevelData.instance.getLevelTarget ().mode == LevelMode.gold) {
			return false;
		}
		
		
		if (DidSave || _posIndex == 0)
		{
			return false;
		}
		
		if (!CheckTouch ()) {
			return false;
		}
		
		DidSave = true;
		return true;
	}


	bool CheckTouch ()
	{
		if (gameMode == GameMode.Challenge) {
			// Outside challenge mode there is no target, so touch is always accepted.
			return UIManager.instance.GetComponentInChildren<UI_LevelTargets> ().CheckTouchTagert ();
			
		}
		
		return true;
	}



	/// <summary>
	/// Games the over.
	/// </summary>
	public void GameOver ()
	{
	}



	/// <summary>
	/// change the player
	/// </summary>
	public void Game_ChangePlayer ()
	{
		RestPlayer ();
		Game_Prepare_OneJump ();
	}
	
	/// <summary>
	/// change the trick for challenge and record
	/// </summary>
	public void Game_ChangeTrick ()
	{
		// Reloads the trick's animator indices on the existing player before preparing the jump
		// again.
		PlayerControll.instance.player.GetComponent<BasePlayerContext> ().Check_TrickData ();
		Game_Prepare_OneJump ();
	}

	public void Game_Prepare_OneGame ()
	{
	}

	#endregion Game Loop


	#region Game Data Controll

	/// <summary>
	/// Games the ground rest.
	/// </summary>
	void RestGround ()
	{
		EdgeControll.instance.RestEdge ();
	}

	/// <summary>
	/// when game start, rest game data.
	/// </summary>
	void RestGameData ()
	{
		// Sets all per-run counters to zero.
		_posIndex = 0;
		
		getCoins = 0;
		entryGolds = 0;
		totalFlips = 0;
		
	}

	public void UpdataEntryGold ()
	{
		// Integer arithmetic truncates: goldP 15 and grad 3 add 45 / 10 = 4.
		entryGolds = entryGolds + TrickManger.instance.GetTrickData ().goldP * JumpJudger.instance.grad / 10;
	}

	public void UpdataEntryGold (float flips)
	{
		// Rounds instead of truncating: goldP 15 and 2.5 flips give 3.75, which adds 4.
		entryGolds = entryGolds + Mathf.RoundToInt (TrickManger.instance.GetTrickData ().goldP * flips / 10);
	}
	
	public int GetEntryGolds ()
	{
		return entryGolds;
	}

	public void UpdataGetCoin (int coins)
	{
		getCoins += coins;
	}

	
	/// <summary>
	/// rest player
	/// </summary>
	void RestPlayer ()
	{
		// GetPlayer runs before player is read, and Enter re-reads components and trick data.
		PlayerControll.instance.GetPlayer ();
	
		PlayerControll.instance.player.GetComponent<BasePlayerContext> ().Enter ();
	}

	#endregion Game Data Controll

	#region Prpare

	/// <summary>
	/// Prepare the :OneJump.
	/// </summary>
	void Game_Prepare_OneJump ()
	{
		// Edges are placed and their bodies stopped before the player is returned to its start
		// state, then coins are spawned.
		EdgeControll.instance.PrepareOneJump ();
		PlayerControll.instance.player.GetComponent<BasePlayerContext> ().Prepare_OneJump ();
		
		CoinControll.instance.CreatCoin ();
	}
	#endregion Prpare
}
