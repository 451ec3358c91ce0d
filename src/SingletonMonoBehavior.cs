using UnityEngine;

/// <summary>
/// Scene singleton: the one in the scene, else a new GameObject named after T that holds a new T.
/// </summary>
public class SingletonMonoBehavior<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            // A destroyed instance (a new scene) compares equal to null, so it is looked up again.
            if (instance == null)
                instance = FindObjectOfType<T>();
            if (instance == null)
                instance = new GameObject(typeof(T).Name).AddComponent<T>();
            return instance;
        }
    }
}
