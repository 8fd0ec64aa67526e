using UnityEngine;

/// <summary>
/// One instance of T for the scene, found lazily on first use, since subclasses such as LevelHandler
/// declare their own Awake. Where the scene has none, a new GameObject with a T is made.
/// </summary>
public class SingeltonBase<T> : MonoBehaviour where T : MonoBehaviour
{
    static T instance;

    public static T Instance
    {
        get
        {
            // The engine's null test: a T destroyed with its scene is looked up again.
            if (!instance)
            {
                instance = FindObjectOfType<T>();
            }
            if (!instance)
            {
                instance = new GameObject(typeof(T).Name).AddComponent<T>();
            }
            return instance;
        }
    }
}
