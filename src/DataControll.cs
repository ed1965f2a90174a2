using UnityEngine;


public class DataControll : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ClearData()
    {
        PlayerPrefs.DeleteAll();
    }
    /// <summary>
    /// Deletes typeName0, typeName1, ... in order and stops at the first missing index, so keys
    /// after a gap remain.
    /// </summary>
    void ClearOneTypeData(string typeName)
    {
        int i = 0;
        while (PlayerPrefs.HasKey(typeName + i))
        {
            PlayerPrefs.DeleteKey(typeName + i);
            i++;
            Debug.Log(i);
        }
    }
}
