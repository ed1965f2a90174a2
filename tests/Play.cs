using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Drives the scenes as the typed commands of example/ do: a fresh player, then clicks, touches and waits.
public static class Play
{
	// A fresh start at scene 0; firstPlayDone skips the first-play help, as a second run does.
	public static void Start (bool firstPlayDone = true)
	{
		Engine.Reset ();
		if (firstPlayDone)
			PlayerPrefs.SetInt (StaticValue.GameData_FirstPlay, -1);
		Scenes.RegisterAll ();
		SceneManager.LoadScene (0);
		Wait (3);
	}

	public static void Wait (float seconds)
	{
		for (int i = Mathf.RoundToInt (seconds / Engine.FixedStep); i > 0; i--)
			Engine.Frame ();
	}

	public static void Click (string name)
	{
		Assert.True (Show.Click (name), "no active " + name);
		Engine.Frame ();
	}

	public static void Touch (bool down)
	{
		Input.SetMouse (down);
		Engine.Frame ();
	}

	// Press, hold, release: the crouch and leap, then the tuck and open in the air.
	public static void Dive (float crouch = 0.6f, float beforeTuck = 0.7f, float tuck = 0.4f)
	{
		Touch (true);
		Wait (crouch);
		Touch (false);
		Wait (beforeTuck);
		Touch (true);
		Wait (tuck);
		Touch (false);
	}
}
