/*
 * Generic singleton that adds T as a component on the shared persistent carrier object on first
 * access.
 */
using UnityEngine;

public class BaseMonoBehaviorSingleton<T> : MonoBehaviour
    where T : MonoBehaviour
{
    static T _instance;
    public static T instance
    {
        get
        {
            if (_instance == null)
            {
                // All such singletons share the carrier's GameObject and so survive scene loads
                // with it.
                _instance = MonoBehaviorSingletonCarrier.instance.gameObject.AddComponent<T>();//carrier
            }
            return _instance;
        }
    }
}
