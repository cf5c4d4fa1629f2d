/*
 * Shows only the child object at index CharacterCreation.skinSel under this transform and hides
 * every other child, so the chosen skin is the only one visible.
 */
using UnityEngine;

public class characterSelected : MonoBehaviour {

	GameObject[] characterList;
	public int characterIndex;

    // Use this for initialization
    void Start () {
        characterIndex = CharacterCreation.skinSel;
        characterList = new GameObject[transform.childCount];
		for (int i = 0; i < transform.childCount; i++){
			characterList[i] = transform.GetChild (i).gameObject;
		}

		foreach (GameObject go in characterList)
			go.SetActive (false);

		characterList [characterIndex].SetActive (true);
    }
}
