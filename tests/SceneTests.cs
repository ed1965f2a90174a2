using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The loading scene, scene helpers, camera, water and effects, editor helpers.
public class SceneTests
{
	static int SceneIndex ()
	{
		return SceneManager.GetActiveScene ().buildIndex;
	}

	// The interim scene holds the switch until its waves are full, flickers its dots, scrolls its waves.
	[Fact]
	public void LoadingHoldsTheSwitchUntilTheWavesAreFull ()
	{
		Play.Start ();
		GameSceneManager.instance.OpenScene (2);
		Assert.Equal (1, SceneIndex ());
		Engine.Frame ();
		UILoadingWavesMoveY waves = Object.FindObjectOfType<UILoadingWavesMoveY> ();
		RectTransform scroll = GameObject.Find ("Wave").GetComponent<RectTransform> ();
		float scrollX = scroll.anchoredPosition.x, playerY = 0;
		HashSet<int> dotsShown = new HashSet<int> ();
		int frames = 0;
		for (; SceneIndex () == 1 && frames < 500; frames++) {
			playerY = waves.player.anchoredPosition.y;
			int dots = 0;
			foreach (Image dot in Object.FindObjectOfType<UI_LoadingControll> ().GetComponentsInChildren<Image> ())
				if (dot.name != "mainImage" && dot.enabled)
					dots++;
			dotsShown.Add (dots);
			if (frames == 10)
				Assert.NotEqual (scrollX, scroll.anchoredPosition.x);
			Engine.Frame ();
		}
		Assert.Equal (4, SceneIndex ());
		Assert.True (frames > 90, "switched after " + frames + " frames");
		Assert.Equal (waves.targetY, playerY, 3);
		Assert.Equal (new HashSet<int> { 0, 1, 2, 3 }, dotsShown);
	}

	// A load slower than the waves: the bar stops at full, with the diver on its target.
	[Fact]
	public void ASlowLoadStopsTheWavesAtTheTarget ()
	{
		Play.Start ();
		GameSceneManager.instance.OpenScene (2);
		Engine.Frame ();
		UILoadingWavesMoveY waves = Object.FindObjectOfType<UILoadingWavesMoveY> ();
		waves.StopAllCoroutines ();
		waves.StartMove (new AsyncOperation { progress = 0.5f });
		Play.Wait (6);
		Assert.Equal (waves.targetY, waves.player.anchoredPosition.y, 3);
	}

	// Open a ground by name without the interim scene, reload it, and InterimSceneOpenScene's load.
	[Fact]
	public void SceneHelpersOpenAndReloadGrounds ()
	{
		Play.Start ();
		Play.Click ("GoEditor");
		Play.Click ("OpenScene 1 false");
		Assert.Equal (3, SceneIndex ());
		GameControll before = GameControll.instance;
		Play.Click ("GoEditor");
		Play.Click ("ReloadScene");
		Assert.Equal (3, SceneIndex ());
		Assert.NotSame (before, GameControll.instance);
		Play.Click ("GoEditor");
		Play.Click ("LoadNextScene GameScene_SeaPort");
		Play.Wait (0.5f);
		Assert.Equal (6, SceneIndex ());
	}

	// The spot's pose on Play, following the diver's body in the air, the menu pose on leaving.
	[Fact]
	public void CameraTakesTheSpotPoseFollowsTheDiverThenTakesTheMenuPose ()
	{
		Play.Start ();
		CameraFollow cam = CameraFollow.instance;
		Play.Click ("Btn_Play");
		Play.Wait (1);
		Assert.Equal (cam.Datas [0].pos, cam.transform.position);
		Play.Touch (true);
		Play.Wait (0.6f);
		Play.Touch (false);
		Play.Wait (0.5f);
		Assert.True (cam.followTarget);
		Assert.Equal ("CenterOfBody", cam.target.name);
		Assert.NotEqual (cam.Datas [0].pos, cam.transform.position);
		Play.Click ("Btn_Exit");
		Play.Click ("Btn_Exit_Sure");
		Play.Wait (1);
		Assert.Equal (cam.Datas [2].pos, cam.transform.position);
	}

	// Floating items stay up in the water, tumblers swing, the Play button beats; the notch fit moves the exit
	// button to its target on a screen taller than 2.04:1 only.
	[Fact]
	public void FloatingItemsAndEffectsMove ()
	{
		Play.Start ();
		Transform item = GameObject.Find ("FloatItem 0").transform;
		Transform tumbler = GameObject.Find ("Tumbler 0").transform;
		Transform play = Show.FindActive ("Btn_Play").transform;
		item.position += new Vector3 (0f, 2f, 0f);
		Quaternion swing = tumbler.rotation;
		Vector3 beat = play.localScale;
		Play.Wait (0.25f);
		Assert.NotEqual (swing, tumbler.rotation);
		Assert.NotEqual (beat, play.localScale);
		Play.Wait (5);
		Assert.InRange (item.position.y, -1.5f, 2.5f);
		MainPanel main = (MainPanel)UIManager.instance.GetPanelByType<MainPanel> ();
		Assert.NotEqual (main.Fit_ExternScree_Rect_Target [0].anchoredPosition, main.Fit_ExternScree_Rect [0].anchoredPosition);
		Screen.width = 1080;
		Screen.height = 2340;
		Play.Click ("Btn_Play");
		GamePanel game = (GamePanel)UIManager.instance.GetPanelByType<GamePanel> ();
		Assert.Equal (game.Fit_ExternScree_Rect_Target [0].anchoredPosition, ((RectTransform)game.exitButton.transform).anchoredPosition);
	}

	// Space pauses and resumes; CreatPos makes a spot with its four feet at the play position; the editor
	// panel's rect check logs; ClearV's diver falls into the water with a splash.
	[Fact]
	public void EditorHelpersPauseAndMakeASpot ()
	{
		Play.Start ();
		Input.PressKey (KeyCode.Space);
		Engine.Frame ();
		Assert.Equal (0f, Time.timeScale);
		Input.PressKey (KeyCode.Space);
		Engine.Frame ();
		Assert.Equal (1f, Time.timeScale);
		CreatPos creat = Object.FindObjectOfType<CreatPos> ();
		Play.Click ("GoEditor");
		Play.Click ("creatPos");
		Transform spot = creat.transform.GetChild (creat.transform.childCount - 1);
		Assert.Equal (creat.playPos.position, spot.position);
		foreach (string foot in new[] { "FLFoot", "FRFoot", "BLFoot", "BRFoot" })
			Assert.NotNull (spot.Find (foot));
		Assert.Equal ("ScreeWidth:750 \n ScreenHeigth:1334", Show.FindActive ("ScreenTest").GetComponent<Text> ().text);
		TextWriter console = System.Console.Out;
		StringWriter log = new StringWriter ();
		System.Console.SetOut (log);
		try {
			Play.Click ("ClearV");
			Play.Wait (2);
		} finally {
			System.Console.SetOut (console);
		}
		Assert.Contains ("ScreenTest在画布中", log.ToString ());
		Assert.DoesNotContain ("Error", log.ToString ());
		Assert.Single (WaterCollision.instance.particles);
	}
}
