using UnityEngine;

/// <summary>
/// Shows the red visor while the PowerBar on this object is full and the blue one otherwise,
/// checked every frame.
/// </summary>
public class LoboRobotVisor : MonoBehaviour
{
    public GameObject visorAzul;

    public GameObject visorRojo;

    // Start is called before the first frame update
    void Start()
    {
        visorAzul.SetActive(true);
        visorRojo.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (GetComponent<PowerBar>().isPowerMax == true)
        {
            visorAzul.SetActive(false);
            visorRojo.SetActive(true);
        }
        else
        {
            visorRojo.SetActive(false);
            visorAzul.SetActive(true);
        }
    }
}
