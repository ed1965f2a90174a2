using System;
using UnityEngine;
using UnityEngine.UI;

// Small helpers for the scene code: objects wired as the Inspector would, blank art and sound named after what they fill.
public static class Build
{
	// A live object in the scene being built (a prefab part when the parent belongs to a prefab).
	public static GameObject Go (string name, Transform parent = null, bool ui = false)
	{
		GameObject go = ui ? new GameObject (name, typeof(RectTransform)) : new GameObject (name);
		if (parent != null)
			go.transform.SetParent (parent, false);
		return go;
	}

	public static T Add<T> (string name, Transform parent = null, bool ui = false) where T : Component
	{
		return Go (name, parent, ui).AddComponent<T> ();
	}

	public static Sprite Sprite (string name)
	{
		return new Sprite { name = name };
	}

	// Blank placeholders named after the field and index they fill: "resultSprites 7".
	public static Sprite[] Sprites (string field, int count)
	{
		Sprite[] sprites = new Sprite[count];
		for (int i = 0; i < count; i++)
			sprites [i] = Sprite (field + " " + i);
		return sprites;
	}

	public static AudioClip Clip (string name)
	{
		return new AudioClip { name = name };
	}

	public static AudioClip[] Clips (string field, int count)
	{
		AudioClip[] clips = new AudioClip[count];
		for (int i = 0; i < count; i++)
			clips [i] = Clip (field + " " + i);
		return clips;
	}
}
