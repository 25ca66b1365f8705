using UnityEngine;

/// <summary>
/// Base of the game's single components. Instance returns the live component of type T; when the
/// scene has none, a GameObject named after the type is made to hold one. The instance is not kept
/// across scenes here: objects that must survive a scene load carry DoNotDestroy.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            // A destroyed instance compares equal to null, so after a scene load the new scene's
            // component is found, or a new one made.
            if (_instance == null)
            {
                _instance = FindObjectOfType<T>();
                if (_instance == null)
                {
                    _instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
            }
            return _instance;
        }
    }
}
