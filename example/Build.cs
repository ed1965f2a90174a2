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

	public static Image Img (string name, Transform parent, Sprite sprite = null)
	{
		Image image = Add<Image> (name, parent, true);
		image.sprite = sprite;
		return image;
	}

	public static Sprite Sprite (string name)
	{
		return new Sprite { name = name };
	}

	// Blank placeholders named after the field and index they fill: "resultSprites 7".
	public static T[] Blanks<T> (string field, int count) where T : Object, new ()
	{
		T[] blanks = new T[count];
		for (int i = 0; i < count; i++)
			blanks [i] = new T { name = field + " " + i };
		return blanks;
	}
}
