using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


/// <summary>
/// To manage loading which have progress-bar
/// </summary>
public class UILoadingAsync : MonoBehaviour {
    
    /// <summary>
    /// ref to Effect
    /// </summary>
    public UILoadingWavesMoveY effect;

    /// <summary>
    /// operation to control boost up progress
    /// </summary>
    private AsyncOperation operation;


    void Start()
    {
        // On first entry, the scene is picked from the saved ground id in PlayerPrefs, defaulting
        // to index 0. After that, nextSceneName is used.
        if (GameSceneManager.instance.firstCome)
        {
            StartLoad(GameSceneManager.instance.SceneNames[PlayerPrefs.GetInt(StaticValue.GameChoose_GroundID,0)]);
        }
        else {
            StartLoad(GameSceneManager.instance.nextSceneName);
        }
    }

    /// <summary>
    /// Load method
    /// </summary>
    /// <param name="sceneName"></param>
    private void StartLoad(string sceneName)
    {
		Debug.Log (sceneName);
        // The effect holds the scene switch until its waves are full.
        operation= SceneManager.LoadSceneAsync(sceneName);
        effect.StartMove(operation);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
