/*
 * Stores a Chinese string, a child RectTransform and a target x; both methods have empty bodies.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Settle_TextFit : MonoBehaviour
{

    public string chineseContext;
    public RectTransform fitChild;
    public float targetX;
    // Use this for initialization
    void Start()
    {

    }

    void ChangToChineseMode()
    {
    }
}
