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
		control.mainImage = Build.Add<Image> ("mainImage", control.transform, true);
		control.mainImage.sprite = Build.Sprite ("mainImage");
		control.dotImage = Build.Add<Image> ("dotImage", control.transform, true);
		control.dotImage.sprite = Build.Sprite ("dotImage");
		control.mainImage_C = Build.Sprite ("mainImage_C");
		control.dotImage_C = Build.Sprite ("dotImage_C");
		control.dotCount = 3;
		control.dotDis = 5f;
		control.flickerTime = 0.5f;

		UILoadingWavesMoveY effect = Build.Add<UILoadingWavesMoveY> ("UILoadingWavesMoveY", canvas.transform, true);
		effect.player = Build.Add<Image> ("player", effect.transform, true).rectTransform;
		effect.player.GetComponent<Image> ().sprite = Build.Sprite ("player");
		effect.player.anchoredPosition = new Vector2 (0f, 300f);
		for (int i = 0; i < 3; i++) {
			Image wave = Build.Add<Image> ("waves " + i, effect.transform, true);
			wave.sprite = Build.Sprite ("waves " + i);
			wave.rectTransform.anchoredPosition = new Vector2 (0f, -700f);
			effect.waves.Add (wave.rectTransform);
		}
		effect.interval = 20f;
		effect.speed = 1f;
		effect.targetY = 0f;

		UILoadingWaveMove waveMove = Build.Add<UILoadingWaveMove> ("UILoadingWaveMove", canvas.transform, true);
		Image w = Build.Add<Image> ("Wave", waveMove.transform, true);
		w.sprite = Build.Sprite ("Wave");
		waveMove.Wave = w.gameObject;
		waveMove.waveCount = 3;
		waveMove.waveWidth = 750f;
		waveMove.xDir = 1f;
		waveMove.xSpeed = 100f;

		LoadingRotate rotate = Build.Add<LoadingRotate> ("LoadingRotate", canvas.transform, true);
		rotate.gameObject.AddComponent<Image> ().sprite = Build.Sprite ("LoadingRotate");
		rotate.speed = 180f;

		UILoadingAsync async = Build.Add<UILoadingAsync> ("UILoadingAsync");
		async.effect = effect;
	}
}
