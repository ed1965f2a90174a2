using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The scenes in build order: the first scene (its LoadingArFirst opens the chosen ground), the Loading
// interim scene, then the five grounds, all built by GroundScene.Build.
public static class Scenes
{
	public static void RegisterAll ()
	{
		SceneManager.RegisterScene ("LoadingArFirst", BuildFirst);
		SceneManager.RegisterScene ("Loading", BuildLoading);
		foreach (string name in GameSceneManager.instance.SceneNames)
			SceneManager.RegisterScene (name, GroundScene.Build);
	}

	static void BuildFirst ()
	{
		Build.Add<LoadingArFirst> ("LoadingArFirst");
	}

	// The interim scene: a canvas with the loading picture and flickering dots, the waves rising with the
	// progress (UILoadingWavesMoveY), a row of waves scrolling sideways and a spinning mark.
	static void BuildLoading ()
	{
		GameObject canvas = Build.Go ("Canvas", null, true);
		canvas.AddComponent<Canvas> ();

		UI_LoadingControll control = Build.Add<UI_LoadingControll> ("UI_LoadingControll", canvas.transform, true);
		control.mainImage = Build.Img ("mainImage", control.transform, Build.Sprite ("mainImage"));
		control.dotImage = Build.Img ("dotImage", control.transform, Build.Sprite ("dotImage"));
		control.mainImage_C = Build.Sprite ("mainImage_C");
		control.dotImage_C = Build.Sprite ("dotImage_C");

		UILoadingWavesMoveY effect = Build.Add<UILoadingWavesMoveY> ("UILoadingWavesMoveY", canvas.transform, true);
		effect.player = Build.Img ("player", effect.transform, Build.Sprite ("player")).rectTransform;
		effect.player.anchoredPosition = new Vector2 (0f, 300f);
		for (int i = 0; i < 3; i++) {
			RectTransform wave = Build.Img ("waves " + i, effect.transform, Build.Sprite ("waves " + i)).rectTransform;
			wave.anchoredPosition = new Vector2 (0f, -700f);
			effect.waves.Add (wave);
		}
		effect.interval = 20f;
		effect.speed = 1f;

		UILoadingWaveMove waveMove = Build.Add<UILoadingWaveMove> ("UILoadingWaveMove", canvas.transform, true);
		waveMove.Wave = Build.Img ("Wave", waveMove.transform, Build.Sprite ("Wave")).gameObject;
		waveMove.waveCount = 3;
		waveMove.waveWidth = 750f;

		Build.Add<LoadingRotate> ("LoadingRotate", canvas.transform, true).speed = 180f;

		UILoadingAsync async = Build.Add<UILoadingAsync> ("UILoadingAsync");
		async.effect = effect;
	}
}
