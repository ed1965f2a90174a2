/*
 * Button subclass that ExitButtonControll looks for when Escape is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExitButton : Button
{
}
