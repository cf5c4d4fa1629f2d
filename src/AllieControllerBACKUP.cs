/*
 * Snaps a simpler companion each frame to 2 units on the negative x side of the player and 1
 * behind, copies the player's rotation, and plays jump and landing triggers when the static
 * APC.saltamosTodos flag turns on and off. Touching Collectable or Comida eats the item for 10
 * score with fixed power and hunger refills, and touching Enemies destroys the companion after 0.1
 * s.
 */
using UnityEngine.Advertisements;
using UnityEngine;

public class AllieControllerBACKUP : MonoBehaviour {

	private Vector3 alliePos;
	private Vector3 loboAlfaPos;
	private Quaternion LARotation;
	private Vector3 loboAlfaPosAllieUno;

	private bool saltaAlfa;
	private bool saltando;

	private Animator anim;

	// Use this for initialization
	void Start () {
		loboAlfaPos = GameObject.FindGameObjectWithTag("Player").transform.position;
		LARotation  = GameObject.FindGameObjectWithTag("Player").transform.rotation;

		anim = GetComponent<Animator>();

		alliePos = this.transform.position;
	}
	
	// Update is called once per frame
	void Update () {

		alliePos = this.transform.position;
		loboAlfaPos = GameObject.FindGameObjectWithTag("Player").transform.position;
		// Height is copied from the player, so the companion rises and falls with the player and
		// has no jump lift of its own.
		loboAlfaPosAllieUno = new Vector3(loboAlfaPos.x - 2.0f, loboAlfaPos.y, loboAlfaPos.z - 1.0f);
		LARotation  = GameObject.FindGameObjectWithTag("Player").transform.rotation;

		this.transform.position = loboAlfaPosAllieUno;
		this.transform.rotation = LARotation;

		saltaAlfa = APC.saltamosTodos;
		if(saltaAlfa && !saltando){
			anim.SetTrigger("jump");
			saltando = true;
		}

		if(!saltaAlfa && saltando){
			saltando = false;
			anim.SetTrigger("tocaSuelo");
		}

	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Collectable" || other.gameObject.tag == "Comida") {
			anim.SetTrigger ("comer");
			anim.Play ("comiendo");
			MonoSingleton<FloatingTextManager>.Instance.Show ("10", 55, new Vector3 (Screen.width / 2f, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
			GameObject.Find("Player").GetComponent<PowerBar>().HealPower (10.0f);
			GameObject.Find("Player").GetComponent<HungryBar>().HealPower (100.0f);
			GameObject.Find("GameManager").GetComponent<GameManager>().score += 10;
			Destroy(other.gameObject);
		}

		if (other.gameObject.tag == "Enemies") {
			Destroy (this.gameObject, 0.1f);
		}
	}
}
