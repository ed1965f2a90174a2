/*
 * On Escape, invokes onClick of the last ExitButton under this object that is active in the
 * hierarchy, so one button fires per press.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// UI按钮关闭脚本
/// </summary>
public class ExitButtonControll : MonoBehaviour
{
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ExitButton[] buttons = GetComponentsInChildren<ExitButton>();
            for (int i = buttons.Length - 1; i >= 0; i--)
            {
                if (buttons[i].gameObject.activeInHierarchy)
                {
                    buttons[i].onClick.Invoke();
                    break;
                }
            }
        }
    }
}
