/*
 * Empty component that only marks a GameObject by its type.
 */
using UnityEngine;

public class JudgePart : MonoBehaviour
{
}
