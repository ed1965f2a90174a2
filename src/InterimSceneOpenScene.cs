using UnityEngine;
using UnityEngine.SceneManagement;

public class InterimSceneOpenScene : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }
    /// <summary>
    /// 跳转到下个场景
    /// </summary>
    /// <param name="nextSceneName"></param>
    public void LoadNextScene(string nextSceneName)
    {
        // Starts an asynchronous load of the given name. The caller supplies the name, not
        // GameSceneManager.
        SceneManager.LoadSceneAsync(nextSceneName);
    }
}
