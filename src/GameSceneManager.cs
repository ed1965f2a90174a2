/*
 * Switches scenes by name or by index into SceneNames, optionally going through the fixed Loading
 * scene first.
 */
using UnityEngine;

using UnityEngine.SceneManagement;


public class GameSceneManager : BaseMonoBehaviorSingleton<GameSceneManager>
{
    public bool firstCome = true;
    /// <summary>
    /// OpenScene(int) indexes this array. An index outside it throws IndexOutOfRangeException.
    /// </summary>
    public string[] SceneNames = { "GameScene_Cliff", "GameScene_Desert", "GameScene_Glacier", "GameScene_SweammingPool", "GameScene_SeaPort" };
    //存储过场景载入信息
    public string nextSceneName = null;
    //固定的过场景名称
    const string InterimSceneName = "Loading";
    /// <summary>
    /// 加载场景
    /// </summary>
    /// <param name="sceneName">场景名称</param>
    /// <param name="openInterimScene">是否使用过场景</param>
    public void OpenScene(string sceneName, bool openInterimScene = true)
    {
        if (openInterimScene)
        {
            // With the interim route, the requested scene is not loaded here. Its name is stored
            // in nextSceneName and the Loading scene is loaded instead.
            OpenInterimScene(sceneName);
        }
        else
        {
            SceneManager.LoadScene(sceneName);
        }
    }
    /// <summary>
    /// 使用过场景加载场景
    /// </summary>
    /// <param name="sceneName"></param>
    void OpenInterimScene(string sceneName)
    {
        //将目标载入场景信息记录下来
        nextSceneName = sceneName;
        //加载过场场景
        SceneManager.LoadScene(InterimSceneName);
    }
    /// <summary>
    /// 重载当前场景
    /// </summary>
    public void ReloadScene()
    {
        // Reloads by build index, so it restarts whichever scene is active, including the Loading
        // scene.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
    /// <summary>
    /// 使用索引加载场景
    /// </summary> 
    public void OpenScene(int index, bool openInterimScene = true)
    {
        OpenScene(SceneNames[index], openInterimScene);
    }
}
