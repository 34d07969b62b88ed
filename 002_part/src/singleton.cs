/*
 * Generic base for MonoBehaviour singletons. Instance reuses a T already in the scene, or else
 * creates a GameObject named after T that survives scene loads.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T: MonoBehaviour
{
    private static T _instance;
    private static bool applicationIsQuitting = false;

    public static T Instance
    {
        get
        {
            // Once the application is quitting, Instance returns null, so callers must check for
            // null.
            if (applicationIsQuitting)
            {
                return null;
            }

            if (_instance == null)
            {
                // The search runs only when the cached value compares null. In Unity that also
                // covers a destroyed object.
                _instance = (T)FindObjectOfType(typeof(T));
                if (_instance == null)
                {
                    var singleton = new GameObject(typeof(T).ToString());
                    _instance = singleton.AddComponent<T>();
                    DontDestroyOnLoad(singleton);
                }
            }
            return _instance;
        }
    }

    public void OnApplicationQuit()
    {
        applicationIsQuitting = true;
    }
}
