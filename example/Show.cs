using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// What the screen shows, and the EventSystem's part for typed clicks and drags.
// Names: "NAME" is the top-most active object so named (last in the canvas's hierarchy order, else the first in the
// scene); "NAME#n" is the n-th active one in hierarchy order, as `screen` prints duplicated clickable names.
public static class Show
{
	// The active panels (the canvas's direct children) with their visible texts, images and buttons; then the open
	// tips, gold, and the diver's state and height.
	public static string Screen ()
	{
		StringBuilder sb = new StringBuilder ();
		Transform canvas = Canvas ();
		if (canvas != null) {
			Dictionary<string, int> seen = new Dictionary<string, int> ();
			Dictionary<string, int> counts = new Dictionary<string, int> ();
			foreach (Transform t in Walk (canvas))
				counts [t.name] = counts.TryGetValue (t.name, out int c) ? c + 1 : 1;
			for (int i = 0; i < canvas.childCount; i++) {
				Transform panel = canvas.GetChild (i);
				if (!panel.gameObject.activeInHierarchy)
					continue;
				StringBuilder lines = new StringBuilder ();
				for (int k = 0; k < panel.childCount; k++)
					Lines (panel.GetChild (k), 1, lines, seen, counts);
				string what = Describe (panel);
				if (what.Length > 0 || lines.Length > 0)
					sb.Append ('[').Append (panel.name).Append (']').Append (what).AppendLine ().Append (lines);
			}
		}
		TipPanel tip = UnityEngine.Object.FindObjectOfType<TipPanel> ();
		if (tip != null) {
			List<string> open = new List<string> ();
			for (int i = 0; i < tip.transform.childCount; i++)
				if (tip.transform.GetChild (i).gameObject.activeSelf)
					open.Add (tip.transform.GetChild (i).name);
			sb.Append ("tips: ").AppendLine (open.Count == 0 ? "none" : string.Join (", ", open));
		}
		sb.Append ("gold: ").Append (GameDataManager.instance.GetGold ()).AppendLine ();
		// The last clip each player was given, and its mute.
		AudioManager audio = UnityEngine.Object.FindObjectOfType<AudioManager> ();
		if (audio != null) {
			sb.Append ("audio:");
			foreach (AudioPlayer p in new AudioPlayer[] { audio.Bgm, audio.soundFX, audio.announcer })
				sb.Append (' ').Append (p.name).Append (" [").Append (p.myAudio.clip != null ? p.myAudio.clip.name : "").Append (p.myAudio.mute ? "] muted" : "]");
			sb.AppendLine ();
		}
		BasePlayerContext diver = UnityEngine.Object.FindObjectOfType<BasePlayerContext> ();
		if (diver != null) {
			// The enabled state component (states stay disabled until entered), else the context's current state.
			string state = diver.currentState.GetType ().Name;
			foreach (BaseState s in diver.GetComponents<BaseState> ())
				if (s.enabled)
					state = s.GetType ().Name;
			sb.Append ("diver: ").Append (diver.name).Append (", ").Append (state)
				.Append (", height ").Append (diver.transform.position.y.ToString ("0.00", CultureInfo.InvariantCulture)).AppendLine ();
		}
		if (Time.timeScale != 1)
			sb.Append ("time scale: ").Append (Time.timeScale.ToString (CultureInfo.InvariantCulture)).AppendLine ();
		return sb.ToString ();
	}

	// The active object NAME (or NAME#n); null if none.
	public static GameObject FindActive (string name)
	{
		int nth = 0;
		int hash = name.LastIndexOf ('#');
		if (hash > 0 && int.TryParse (name.Substring (hash + 1), out nth))
			name = name.Substring (0, hash);
		GameObject found = null;
		int n = 0;
		Transform canvas = Canvas ();
		if (canvas != null)
			foreach (Transform t in Walk (canvas))
				if (t.name == name) {
					n++;
					found = t.gameObject;
					if (n == nth)
						return found;
				}
		if (nth > 0)
			return null;
		return found != null ? found : GameObject.Find (name);
	}

	// What the EventSystem gives a tap on NAME: pointer down, up and click, each to the nearest object (NAME or a
	// parent) that handles it. False if there is no such active object.
	public static bool Click (string name)
	{
		GameObject go = FindActive (name);
		if (go == null)
			return false;
		if (!Reachable (go, name))
			return true;
		PointerEventData e = new PointerEventData (EventSystem.current);
		Send<IPointerDownHandler> (go, h => h.OnPointerDown (e), true);
		Send<IPointerUpHandler> (go, h => h.OnPointerUp (e), true);
		Send<IPointerClickHandler> (go, h => h.OnPointerClick (e));
		return true;
	}

	// Pointer down on NAME, its ScrollRect's content moved by dx, pointer up.
	public static bool Drag (string name, float dx)
	{
		GameObject go = FindActive (name);
		if (go == null)
			return false;
		if (!Reachable (go, name))
			return true;
		PointerEventData e = new PointerEventData (EventSystem.current);
		Send<IPointerDownHandler> (go, h => h.OnPointerDown (e));
		ScrollRect scroll = go.GetComponentInParent<ScrollRect> ();
		if (scroll != null && scroll.content != null)
			scroll.content.anchoredPosition = scroll.content.anchoredPosition + new Vector2 (dx, 0);
		Send<IPointerUpHandler> (go, h => h.OnPointerUp (e));
		return true;
	}

	// The UI root: the canvas carrying UIManager, else any canvas (the loading scene's).
	static Transform Canvas ()
	{
		UIManager ui = UnityEngine.Object.FindObjectOfType<UIManager> ();
		if (ui != null)
			return ui.transform;
		Canvas canvas = UnityEngine.Object.FindObjectOfType<Canvas> ();
		return canvas != null ? canvas.transform : null;
	}

	// Active objects under root, in hierarchy (drawing) order.
	static IEnumerable<Transform> Walk (Transform root)
	{
		for (int i = 0; i < root.childCount; i++) {
			Transform t = root.GetChild (i);
			if (!t.gameObject.activeInHierarchy)
				continue;
			yield return t;
			foreach (Transform d in Walk (t))
				yield return d;
		}
	}

	// A tap reaches an object with a visible graphic (or none at all), and nothing outside an open tip while the
	// tip panel's click mask is up.
	static bool Reachable (GameObject go, string name)
	{
		Graphic[] graphics = go.GetComponents<Graphic> ();
		bool shown = graphics.Length == 0;
		foreach (Graphic g in graphics)
			shown |= g.enabled;
		TipPanel tip = UnityEngine.Object.FindObjectOfType<TipPanel> ();
		bool masked = tip != null && tip.myImage != null && tip.myImage.enabled && !Under (go.transform, tip.transform);
		if (shown && !masked)
			return true;
		Console.WriteLine (name + (masked ? " is behind an open tip" : " is not shown") + ": the tap does nothing");
		return false;
	}

	static bool Under (Transform t, Transform root)
	{
		for (; t != null; t = t.parent)
			if (t == root)
				return true;
		return false;
	}

	// As Unity's ExecuteEvents: the nearest object from go upwards with an active handler gets the event. For a tap,
	// a button takes the pointer down and up itself (as Unity's Selectable does); a drag passes them on to the scroll.
	static void Send<T> (GameObject go, Action<T> call, bool buttonsTake = false) where T : class
	{
		for (Transform t = go.transform; t != null; t = t.parent) {
			List<T> handlers = new List<T> ();
			foreach (Component c in t.GetComponents<Component> ()) {
				Behaviour b = c as Behaviour;
				if (c is T && (b == null || b.isActiveAndEnabled))
					handlers.Add (c as T);
			}
			Button button = t.GetComponent<Button> ();
			if (buttonsTake && button != null && button.isActiveAndEnabled && handlers.Count == 0)
				return;
			if (handlers.Count == 0)
				continue;
			foreach (T h in handlers) {
				if ((h as Component) == null)
					continue; // destroyed by an earlier handler (a scene load)
				try {
					call (h);
				} catch (Exception ex) {
					Debug.LogError (ex); // as Unity: logged, and the event goes on
				}
			}
			return;
		}
	}

	// One line per object that shows something; a bare group prints as "name:" above its visible children.
	static void Lines (Transform t, int depth, StringBuilder sb, Dictionary<string, int> seen, Dictionary<string, int> counts)
	{
		if (!t.gameObject.activeInHierarchy)
			return;
		string what = Describe (t);
		string name = t.name;
		if (what.Length > 0 && counts [name] > 1 && Clickable (t)) {
			seen [name] = seen.TryGetValue (name, out int k) ? k + 1 : 1;
			name += "#" + seen [name];
		}
		StringBuilder below = new StringBuilder ();
		for (int i = 0; i < t.childCount; i++)
			Lines (t.GetChild (i), depth + 1, below, seen, counts);
		if (what.Length > 0)
			sb.Append (' ', depth * 2).Append (name).Append (what).AppendLine ();
		else if (below.Length > 0)
			sb.Append (' ', depth * 2).Append (name).Append (':').AppendLine ();
		sb.Append (below);
	}

	static bool Clickable (Transform t)
	{
		foreach (Component c in t.GetComponents<Component> ())
			if (c is IPointerClickHandler || c is IPointerDownHandler)
				return true;
		return false;
	}

	// " \"text\" [sprite] (button)" for what the object visibly shows; empty when nothing.
	static string Describe (Transform t)
	{
		StringBuilder sb = new StringBuilder ();
		foreach (Text text in t.GetComponents<Text> ())
			if (text.enabled && !string.IsNullOrEmpty (text.text))
				sb.Append (" \"").Append (text.text.Replace ("\n", "\\n")).Append ('"');
		foreach (Image image in t.GetComponents<Image> ())
			if (image.enabled && image.sprite != null)
				sb.Append (" [").Append (image.sprite.name).Append (']');
		foreach (Component c in t.GetComponents<Component> ()) {
			if (c is Button)
				sb.Append (((Button)c).enabled ? " (button)" : " (button, off)");
			else if (c is IPointerClickHandler && c is Behaviour && ((Behaviour)c).enabled && !(c is ClickAndPlayAudioClip))
				sb.Append (" (click)");
		}
		return sb.ToString ();
	}
}
