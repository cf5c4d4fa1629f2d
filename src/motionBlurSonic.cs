/*
 * Turns on the main camera's MotionBlur for half a second when the PowerBar on this object reports
 * call, then turns it off again.
 */
using UnityEngine;

public class motionBlurSonic : MonoBehaviour
{
    public GameObject mainCamera;

    public bool Blur;
    private float tiempoBlur;
    // Start is called before the first frame update
    void Start()
    {
        mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
        Blur = false;
    }

    // Update is called once per frame
    void Update()
    {
        // While Blur is true, call is not checked again until the timer clears Blur.
        if (GetComponent<PowerBar>().call && !Blur)
        {            
            mainCamera.GetComponent<UnityStandardAssets.ImageEffects.MotionBlur>().enabled = true;
            Blur = true;
        }
        if (Blur)
        {
            tiempoBlur += Time.deltaTime;
            // tiempoBlur adds up frame time; once it passes 0.5 s, the blur is disabled and the
            // timer reset to 0.
            if (tiempoBlur > 0.5f)
            {
                Blur = false;
                mainCamera.GetComponent<UnityStandardAssets.ImageEffects.MotionBlur>().enabled = false;
                tiempoBlur = 0;
            }
        }
    }
}
