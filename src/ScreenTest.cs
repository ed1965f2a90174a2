/*
 * Shows the current screen width and height in the attached Text, refreshed every frame.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class ScreenTest : MonoBehaviour
{
    private Text _text;
    public Text text
    {
        get
        {
            if (_text == null)
            {
                _text = GetComponent<Text>();
            }
            return _text;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Rewriting every frame keeps the text current after resolution or orientation changes.
        GetScreenInfo();
    }

    private void GetScreenInfo()
    {
        text.text = "ScreeWidth:" + Screen.width + " \n ScreenHeigth:" + Screen.height;
    }
}
