using UnityEngine;

/// <summary>
/// Instance returns the T already in the scene, else makes a GameObject with a T on it.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static T instance;  // 싱글톤 객체

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                // The T being woken is found here too, so a call back into Instance from its own
                // Awake gets that same object.
                instance = FindObjectOfType<T>();
                if (instance == null)
                {
                    GameObject singleton = new GameObject(typeof(T).Name);
                    instance = singleton.AddComponent<T>();
                }
            }
            return instance;
        }
    }
}
