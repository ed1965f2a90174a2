/*
 * Component that also runs in edit mode and defines no members.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AutoLayout : MonoBehaviour
{


}
