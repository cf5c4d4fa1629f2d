/*
 * Turns key presses into achievement unlocks: A, D and S each call GanarLogro with the matching
 * title. The object named "AchievementManager" must be active in the scene, because
 * GameObject.Find skips inactive objects.
 */
using UnityEngine;

public class activarlogros : MonoBehaviour
{


	// Use this for initialization
	void Start()
    {
	
	}
	
	// Update is called once per frame
	void Update()
    {
        if(Input.GetKeyDown(KeyCode.A))
        {
            GameObject.Find("AchievementManager").GetComponent<AchievementManager>().GanarLogro("A");
        }

        if(Input.GetKeyDown(KeyCode.D))
        {
            GameObject.Find("AchievementManager").GetComponent<AchievementManager>().GanarLogro("D");

        }


        if (Input.GetKeyDown(KeyCode.S))
        {
            GameObject.Find("AchievementManager").GetComponent<AchievementManager>().GanarLogro("S");

        }

    }
}
