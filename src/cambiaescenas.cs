using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// Q loads "escena3" and E loads "escena2". Both names must be scenes in the build.
/// </summary>
public class cambiaescenas : MonoBehaviour
{



    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        if(Input.GetKeyDown(KeyCode.Q))
        {
            SceneManager.LoadScene("escena3");
        }
        if (Input.GetKeyDown(KeyCode.E))
        {
            SceneManager.LoadScene("escena2");

        }



        }
    }
