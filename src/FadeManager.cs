/*
 * Keeps the first instance as a static singleton and destroys later copies. In the scene named
 * "MainMenu" it fades the first CanvasGroup it finds from opaque to clear. For example, alpha is 1
 * − 1·0.6 = 0.4 one second after load, and it reaches 0 at about 1.67 s.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FadeManager : MonoBehaviour
{

    public static FadeManager instance = null;

    private CanvasGroup fadeGroup;

    private float fadeInSpeed = 0.6f;
	
		
	void Awake () 
    {
	
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != null)
        {
            Destroy(gameObject);
        }
	}

    void Start()
    {

        fadeGroup = FindObjectOfType<CanvasGroup>();
        fadeGroup.alpha = 1;

    }
	
	
	void Update ()
    {
	
        if(SceneManager.GetActiveScene().name == "MainMenu")
        {
            fadeGroup.alpha = 1 - Time.timeSinceLevelLoad * fadeInSpeed;
        }

	}
}
