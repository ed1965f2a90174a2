/*
 * Empty MonoBehaviour that has only an explicit parameterless constructor.
 */
using UnityEngine;

public class EventControll : MonoBehaviour {
    public EventControll()
    {
    }
}
