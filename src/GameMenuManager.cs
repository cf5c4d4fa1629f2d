/*
 * Keeps a single instance alive across scene loads with DontDestroyOnLoad and destroys any later
 * copy. Instance is set only in Awake, so it is null before the first one wakes.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameMenuManager : MonoBehaviour
{
    private static GameMenuManager instance;
    public static GameMenuManager Instance
    {
        get { return instance; }
    }

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (instance != null)
        {
            Destroy(gameObject);
        }
    }

    Dictionary<int, Vector2> activeTouches = new Dictionary<int, Vector2>();
}
