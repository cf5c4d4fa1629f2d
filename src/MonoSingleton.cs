using UnityEngine;

/// <summary>
/// Base for a behaviour that exists once in the scene. Instance finds it on first access and keeps
/// it until it is destroyed.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    private static T instance;
    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
            }
            return instance;
        }
    }
}
