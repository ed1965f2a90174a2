/*
 * Generic per-scene singleton: the first component of type T to Awake registers itself, and the
 * getter creates a fresh named GameObject only if none exists. The reference is cleared when that
 * registered component is destroyed.
 */
using UnityEngine;

public class BaseMonoBehaviorSceneSingleton<T> : MonoBehaviour
    where T : MonoBehaviour
{

    //存储的变量
    private static T _instance;

    public static T instance
    {
        get
        {
            // The created object is not marked DontDestroyOnLoad, so it lives only as long as its
            // scene.
            if (_instance == null)
            {
                GameObject container = new GameObject();
                _instance = container.AddComponent<T>();
                container.name = (typeof(T)).ToString();
            }

            return _instance;
        }
    }
    protected virtual void Awake()
    {

        // Later duplicates leave the registered instance in place.
        if (_instance == null)
        {
            _instance = GetComponent<T>();
        }
    }

    protected virtual void OnDestroy()
    {

        // Only the registered component clears the slot, so destroying a duplicate does not drop
        // the live instance.
        if (_instance == GetComponent<T>())
        {
            _instance = null;
        }
    }
}
