/*
 * Runs the game from a console. The arguments set the prefs file and the screen size, then scene 0
 * is loaded and two frames are run. After that, one command is read per line from standard input
 * and passed to Run, which feeds input or a query to the engine and usually advances a frame. The
 * loop ends on quit, at end of input, or when the game requests quit.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

// The start: registers the scenes, opens scene 0 and runs the typed commands of standard input.
public static class Program
{
	public static void Main (string[] args)
	{
		// The first argument is the prefs file; with none, prefs.txt is used.
		PlayerPrefs.UseFile (args.Length > 0 ? args [0] : "prefs.txt");
		// The device's screen size, WIDTHxHEIGHT (a notched phone: 1080x2340).
		if (args.Length > 1) {
			string[] size = args [1].Split ('x');
			Screen.width = int.Parse (size [0]);
			// int.Parse throws on a malformed size, ending the program.
			Screen.height = int.Parse (size [1]);
		}
		Scenes.RegisterAll ();
		SceneManager.LoadScene (0);
		// Scene 0's LoadingArFirst opens the chosen ground in its first frame; the ground starts in the next.
		Engine.Frame ();
		Engine.Frame ();
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine ()) != null) {
			line = line.Trim ();
			if (line.Length == 0)
				continue;
			if (!Run (line))
				break;
		}
	}

	// One command; false ends the program.
	static bool Run (string line)
	{
		// The command is split at the first space, so "drag Btn Back 30" gives cmd "drag" and rest
		// "Btn Back 30".
		int sp = line.IndexOf (' ');
		string cmd = sp < 0 ? line : line.Substring (0, sp);
		string rest = sp < 0 ? "" : line.Substring (sp + 1).Trim ();
		float value;
		switch (cmd) {
		case "quit":
			return false;
		case "screen":
			Console.Write (Show.Screen ());
			return true;
		case "down":
		case "up":
			Input.SetMouse (cmd == "down");
			Engine.Frame ();
			return true;
		case "key":
			KeyCode key;
			if (!Enum.TryParse (rest, out key) || (key != KeyCode.Escape && key != KeyCode.Space)) {
				Console.WriteLine ("Unknown key: " + rest + " (Escape or Space)");
				return true;
			}
			Input.PressKey (key);
			Engine.Frame ();
			return true;
		case "click":
			if (!Show.Click (rest)) {
				Console.WriteLine ("No active object named " + rest);
				return true;
			}
			Engine.Frame ();
			return true;
		case "drag":
			// DX is taken after the last space, so names may contain spaces: "Btn Back 30" gives
			// name "Btn Back" and value 30.
			int last = rest.LastIndexOf (' ');
			if (last < 0 || !float.TryParse (rest.Substring (last + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out value)) {
				Console.WriteLine ("Usage: drag NAME DX");
				return true;
			}
			string name = rest.Substring (0, last).Trim ();
			if (!Show.Drag (name, value)) {
				Console.WriteLine ("No active object named " + name);
				return true;
			}
			Engine.Frame ();
			return true;
		case "wait":
			if (!float.TryParse (rest, NumberStyles.Float, CultureInfo.InvariantCulture, out value)) {
				Console.WriteLine ("Usage: wait SECONDS");
				return true;
			}
			// Seconds are turned into frames by dividing by Engine.FixedStep and rounding, so with
			// a step of 0.02, wait 1 runs 50 frames; zero or negative values run none.
			for (int i = Mathf.RoundToInt (value / Engine.FixedStep); i > 0 && !Application.quitRequested; i--)
				Engine.Frame ();
			return true;
		default:
			Console.WriteLine ("Unknown command: " + line + " (click NAME, down, up, key Escape, key Space, drag NAME DX, wait SECONDS, screen, quit)");
			return true;
		}
	}
}
