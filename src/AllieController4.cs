/*
 * Drives a companion wolf that runs beside the player. Each frame it copies the player's
 * horizontal position with a fixed offset and the player's rotation, while its own height is kept
 * from the companion itself. Jumps are mirrored from the static APC.saltamosTodos flag by lifting
 * the companion with a scaled copy of the player's climb. Trigger contacts add score, hunger and
 * power through the player's APC, HungryBar and PowerBar and the GameManager. Enemies or a fall
 * below y -5 decrement PowerBar.alliesVivos and deactivate it, and the allieOut flag makes the
 * next activation place it beside the player again.
 */
using UnityEngine.Advertisements;
using UnityEngine;

public class AllieController4 : MonoBehaviour {

	private Vector3 alliePos;
	private Vector3 loboAlfaPos;
	private Quaternion LARotation;
	/// <summary>
	/// Target position written to the transform at the end of each Update: x and z trail the
	/// player, and y starts from the companion's own height.
	/// </summary>
	private Vector3 loboAlfaPosAllieUno;

	/// <summary>
	/// Scales the horizontal velocity given to a fence rigidbody the companion runs into.
	/// </summary>
	public float pushPower = 20.0f;

	private bool saltaAlfa;
	private bool saltando;
	/// <summary>
	/// The four jump values track the player's climb: its base height when the jump began, the
	/// current climb above that base, the change since last frame, and last frame's climb, which is
	/// used to form that change.
	/// </summary>
	private float saltoBaseAlfa;
	private float saltoAlfa;
	private float incrementoSalto;
	private float saltoAux;

    /// <summary>
    /// Starts true so the first Update also places the companion; it is set again on every death so
    /// the next activation re-places it.
    /// </summary>
    private bool allieOut = true;

	private Animator anim;
	private Rigidbody cuerpoLobo;

	public GameObject choqueParticulas;
	/// <summary>
	/// Each public clone field holds a live effect instance and stays non-null until its Destroy
	/// runs 1.1 s later; the code relies on that to allow at most one effect of each kind at a
	/// time.
	/// </summary>
	public GameObject choqueParticulasClone;

	public GameObject estrellasParticulas;
	public GameObject estrellasParticulasClone;

	public GameObject CoinFX;
	public GameObject CoinFXClone;
	public GameObject GemFX;
	public GameObject GemFXClone;

	/// <summary>
	/// Object tagged Player, found once in Start; the boost and item branches read and change APC
	/// state through it.
	/// </summary>
	private GameObject LoboAlfa;

	public AudioClip sonidoComer;
	public AudioClip desaparecer;

	// Use this for initialization
	void Start () {
		// Start runs only once per object, so placement after a later reactivation is left to the
		// allieOut branch in Update.
		loboAlfaPos = GameObject.FindGameObjectWithTag("Player").transform.position;
		LARotation  = GameObject.FindGameObjectWithTag("Player").transform.rotation;
		LoboAlfa = GameObject.FindGameObjectWithTag("Player");

		anim = GetComponent<Animator>();

		// Initial spot is 3 units to the positive x side of the player, 3 above and 0.5 behind on
		// z.
		alliePos = new Vector3(loboAlfaPos.x + 3.0f, loboAlfaPos.y +3.0f, loboAlfaPos.z - 0.5f);
		this.transform.position = alliePos;

		cuerpoLobo = GetComponent<Rigidbody>();
	}
	
	// Update is called once per frame
	void Update () {

        if (allieOut)
        {
            // A companion that was hidden after dying is put back 3 units above and to the side of
            // the player's current position on its first frame after being re-enabled, and the
            // flag is cleared so this happens only once per return.
            loboAlfaPos = GameObject.FindGameObjectWithTag("Player").transform.position;
            alliePos = new Vector3(loboAlfaPos.x + 3.0f, loboAlfaPos.y + 3.0f, loboAlfaPos.z - 0.5f);
            // Only the y of this placement lasts: x and z are replaced further down by the follow
            // offset in the same frame, so the companion appears 3 units up at its usual trailing
            // spot.
            this.transform.position = alliePos;
            allieOut = false;
        }

		// Playback is slowed while the run state plays; nothing in this class sets the speed back
		// for other states.
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("run")){
			anim.speed = 0.95f;
		}

		alliePos = this.transform.position;
		loboAlfaPos = GameObject.FindGameObjectWithTag("Player").transform.position;
		// Follow offset is 3 units to the negative x side of the player and 1 unit behind on z.
		loboAlfaPosAllieUno.x = loboAlfaPos.x - 3.0f;
		// Height stays the companion's own, so vertical motion comes from its Rigidbody and the
		// jump lift below, not from the player.
		loboAlfaPosAllieUno.y = alliePos.y;
		loboAlfaPosAllieUno.z = loboAlfaPos.z - 1.0f;
		LARotation  = GameObject.FindGameObjectWithTag("Player").transform.rotation;

        // Physics.gravity is global, so this sets -4 on y for every rigidbody in the scene, every
        // frame.
        Physics.gravity = new Vector3(0, -4.0f, 0);

		// Jump state comes from a static flag on APC shared by all companions; saltando makes the
		// companion react only when the flag turns on and when it turns off.
		saltaAlfa = APC.saltamosTodos;
		if(saltaAlfa && !saltando){
			anim.SetTrigger("jump");
			saltando = true;

            // The player's height at jump start is the reference for its climb; zeroing the
            // accumulators makes the first increment equal the climb since that start.
            saltoBaseAlfa = loboAlfaPos.y;
            saltoAux = 0.0f;
            saltoAlfa = 0.0f;
            incrementoSalto = 0.0f;
		}

		if(saltando){
			cuerpoLobo.useGravity = true;

            // Example: the player rises from 0 to 0.5 to 1.2 over two frames, so the increments
            // are 0.5 and 0.7 and the target is raised 0.85 then 1.19 above the companion's
            // current height. Falling frames give negative increments, which are skipped.
            saltoAlfa = loboAlfaPos.y - saltoBaseAlfa;
            incrementoSalto = saltoAlfa - saltoAux;
            saltoAux = saltoAlfa;

            if (incrementoSalto > 0.0f)
            {
                loboAlfaPosAllieUno.y += incrementoSalto * 1.7f;
            }
		}

		// Once APC clears the flag, the jump ends and the landing trigger plays.
		if(!saltaAlfa && saltando){
			cuerpoLobo.useGravity = true;
			saltando = false;
			anim.SetTrigger("tocaSuelo");
		}

		// Setting the transform directly places the companion each frame; copying the rotation
		// makes it face where the player faces.
		this.transform.position = loboAlfaPosAllieUno;
		this.transform.rotation = LARotation;

        // A fall below -5 counts as a death with the same bookkeeping as an enemy hit, but with no
        // sound or effect.
        if (this.transform.position.y < -5)
        {
            // alliesVivos is a static count on PowerBar, so each death lowers a total shared by
            // all companions.
            PowerBar.alliesVivos--;
            allieOut = true;
            this.gameObject.SetActive(false);
        }
	}

	/// <summary>
	/// Every branch tests the collider on its own, so one contact can run several branches; a Coins
	/// object, for example, runs the score branch and then the coin effect branch. Destroy waits
	/// until the end of the frame, so later tag checks still see the object.
	/// </summary>
	void OnTriggerEnter(Collider other){

		if (other.gameObject.tag == "BoostCarne") {
			// Boosteando doubles the animal points in the branches below; nothing in this class
			// clears it.
			LoboAlfa.GetComponent<APC> ().Boosteando = true;
			anim.SetTrigger ("comer");
			anim.Play ("comiendo");
			// Hunger refill is 1000 plus the player's scoreBoost.
			LoboAlfa.GetComponent<HungryBar> ().HealPower(1000 + LoboAlfa.GetComponent<APC> ().scoreBoost);
			Destroy (other.gameObject);
		}

		if (other.gameObject.tag == "BoostPizza") {
			print ("Como piza");
			LoboAlfa.GetComponent<APC> ().BoosteandoPizza = true;
			// Halves hunger speed once while the pizza boost lasts.
			if (!LoboAlfa.GetComponent<APC> ().hungryVel)
				LoboAlfa.GetComponent<HungryBar> ().hungerSpeed = LoboAlfa.GetComponent<HungryBar> ().hungerSpeed / 2.0f;
			// hungryVel records that the halving has happened, so a second pizza during the boost
			// refills hunger without halving the speed again.
			LoboAlfa.GetComponent<APC> ().hungryVel = true;
			anim.SetTrigger ("comer");
			anim.Play ("comiendo");
			LoboAlfa.GetComponent<HungryBar> ().HealPower(200 + LoboAlfa.GetComponent<APC> ().scoreBoost);
			Destroy (other.gameObject);
		}

		if (other.gameObject.tag == "Magnet") {
			LoboAlfa.GetComponent<APC> ().Boosteando = true;
			// coinMag and the magnet particles belong to the player's APC; the companion only
			// switches them on.
			LoboAlfa.GetComponent<APC> ().coinMag = true;
			LoboAlfa.GetComponent<APC> ().imanParticulas.SetActive (true);
			Destroy (other.gameObject);
		}

		if (other.gameObject.tag == "Comida") {
			SoundManager.instance.RandomizeSfx2 (sonidoComer);
			anim.SetTrigger ("comer");
			anim.Play ("comiendo");
			Destroy (other.gameObject);
		}

		if (other.gameObject.tag == "Coins") {
			// Coins add 10 plus scoreBoost to both the GameManager score and the round's coin
			// tally, so with scoreBoost 5 each coin adds 15.
			GameObject.Find ("GameManager").GetComponent<GameManager> ().score += 10 + LoboAlfa.GetComponent<APC> ().scoreBoost;
			GameObject.Find ("GameManager").GetComponent<GameManager> ().Coins ();
			LoboAlfa.GetComponent<APC> ().coinsRound = LoboAlfa.GetComponent<APC> ().coinsRound + (10 + LoboAlfa.GetComponent<APC> ().scoreBoost);
			Destroy (other.gameObject);
		}

		if (other.gameObject.tag == "CoinsBig") {
			GameObject.Find ("GameManager").GetComponent<GameManager> ().score += 25 + LoboAlfa.GetComponent<APC> ().scoreBoost;
			GameObject.Find ("GameManager").GetComponent<GameManager> ().CoinsBig ();
			LoboAlfa.GetComponent<APC> ().coinsRound = LoboAlfa.GetComponent<APC> ().coinsRound + (25 + LoboAlfa.GetComponent<APC> ().scoreBoost);
			Destroy (other.gameObject);
		}

		// A coin effect spawns only when no earlier coin effect from this companion is alive, so
		// coins taken within 1.1 s share one effect.
		if (other.gameObject.tag == "Coins" && CoinFXClone == null) {
			CoinFXClone = Instantiate (CoinFX, this.transform.position + new Vector3 (0, 1.3f, 1), this.transform.rotation);
			Destroy (CoinFXClone, 1.1f);
		}

		if (other.gameObject.tag == "Gems") {
			GameObject.Find ("GameManager").GetComponent<GameManager> ().score += 50 + LoboAlfa.GetComponent<APC> ().scoreBoost;
			GameObject.Find ("GameManager").GetComponent<GameManager> ().Gems ();
			// Gems add 50 plus scoreBoost to the score but count as 1 in gemsRound whatever
			// scoreBoost is.
			LoboAlfa.GetComponent<APC> ().gemsRound = LoboAlfa.GetComponent<APC> ().gemsRound + 1;
			Destroy (other.gameObject);
		}

		if (other.gameObject.tag == "Gems" && GemFXClone == null) {
			GemFXClone = Instantiate (GemFX, this.transform.position + new Vector3 (0, 1.3f, 0), this.transform.rotation);
			Destroy (GemFXClone, 1.1f);
		}

		if (other.gameObject.tag == "GiftBox") {
			GameManager.Instance.numGiftBox++;
			Destroy (other.gameObject);
		}

			
		// Animals are matched by exact object name, not tag. In each branch the points double
		// while Boosteando is set. The score gains the points plus scoreBoost, the floating text
		// shows the points alone, and PowerBar and HungryBar on the object named Player get fixed
		// amounts plus scoreBoost. Example: cerdo_pastando while boosting with scoreBoost 5 adds
		// 85 score, shows 80, and heals power by 55 and hunger by 205.
		if (other.gameObject.name == "cerdo_pastando" || other.gameObject.name == "oveja_pastando") {
			if (LoboAlfa.GetComponent<APC> ().Boosteando) {
				LoboAlfa.GetComponent<APC> ().puntuacionAnimal = 80;
			} else {
				LoboAlfa.GetComponent<APC> ().puntuacionAnimal = 40;
			}
			GameObject.Find ("GameManager").GetComponent<GameManager> ().score += LoboAlfa.GetComponent<APC> ().puntuacionAnimal + LoboAlfa.GetComponent<APC> ().scoreBoost;
			MonoSingleton<FloatingTextManager>.Instance.Show (LoboAlfa.GetComponent<APC>().puntuacionAnimal.ToString(), 55, new Vector3 (Screen.width / 2f, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
			GameObject.Find("Player").GetComponent<PowerBar>().HealPower (50 + LoboAlfa.GetComponent<APC> ().scoreBoost);
			GameObject.Find("Player").GetComponent<HungryBar>().HealPower (200 + LoboAlfa.GetComponent<APC> ().scoreBoost);
		}else if(other.gameObject.name == "gallina_pastando" || other.gameObject.name == "rabbit_walk"){
			if (LoboAlfa.GetComponent<APC> ().Boosteando) {
				LoboAlfa.GetComponent<APC> ().puntuacionAnimal = 60;
			} else {
				LoboAlfa.GetComponent<APC> ().puntuacionAnimal = 30;
			}
			GameObject.Find ("GameManager").GetComponent<GameManager> ().score += LoboAlfa.GetComponent<APC> ().puntuacionAnimal + LoboAlfa.GetComponent<APC> ().scoreBoost;
			MonoSingleton<FloatingTextManager>.Instance.Show (LoboAlfa.GetComponent<APC>().puntuacionAnimal.ToString(), 55, new Vector3 (Screen.width / 2f, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
			GameObject.Find("Player").GetComponent<PowerBar>().HealPower (50 + LoboAlfa.GetComponent<APC> ().scoreBoost);
			GameObject.Find("Player").GetComponent<HungryBar>().HealPower (100 + LoboAlfa.GetComponent<APC> ().scoreBoost);
		}else if(other.gameObject.name == "cabra_montesa"){
			if (LoboAlfa.GetComponent<APC> ().Boosteando) {
				LoboAlfa.GetComponent<APC> ().puntuacionAnimal = 120;
			} else {
				LoboAlfa.GetComponent<APC> ().puntuacionAnimal = 60;
			}
			GameObject.Find ("GameManager").GetComponent<GameManager> ().score += LoboAlfa.GetComponent<APC> ().puntuacionAnimal + LoboAlfa.GetComponent<APC> ().scoreBoost;
			MonoSingleton<FloatingTextManager>.Instance.Show (LoboAlfa.GetComponent<APC>().puntuacionAnimal.ToString(), 55, new Vector3 (Screen.width / 2f, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
			GameObject.Find("Player").GetComponent<PowerBar>().HealPower (100 + LoboAlfa.GetComponent<APC> ().scoreBoost);
			GameObject.Find("Player").GetComponent<HungryBar>().HealPower (250 + LoboAlfa.GetComponent<APC> ().scoreBoost);
		}else if(other.gameObject.name == "vaca_run"){
			if (LoboAlfa.GetComponent<APC> ().Boosteando) {
				LoboAlfa.GetComponent<APC> ().puntuacionAnimal = 40;
			} else {
				LoboAlfa.GetComponent<APC> ().puntuacionAnimal = 20;
			}
			GameObject.Find ("GameManager").GetComponent<GameManager> ().score += LoboAlfa.GetComponent<APC> ().puntuacionAnimal + LoboAlfa.GetComponent<APC> ().scoreBoost;
			MonoSingleton<FloatingTextManager>.Instance.Show (LoboAlfa.GetComponent<APC>().puntuacionAnimal.ToString(), 55, new Vector3 (Screen.width / 2f, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
			GameObject.Find("Player").GetComponent<PowerBar>().HealPower (50 + LoboAlfa.GetComponent<APC> ().scoreBoost);
			GameObject.Find("Player").GetComponent<HungryBar>().HealPower (300 + LoboAlfa.GetComponent<APC> ().scoreBoost);
		}else if(other.gameObject.name == "pato_relax"){
			// Duck points go into the separate field puntuacionAnimalPato instead of
			// puntuacionAnimal.
			if (LoboAlfa.GetComponent<APC> ().Boosteando) {
				LoboAlfa.GetComponent<APC> ().puntuacionAnimalPato = 150;
			} else {
				LoboAlfa.GetComponent<APC> ().puntuacionAnimalPato = 75;
			}
			GameObject.Find ("GameManager").GetComponent<GameManager> ().score += LoboAlfa.GetComponent<APC> ().puntuacionAnimalPato + LoboAlfa.GetComponent<APC> ().scoreBoost;
			MonoSingleton<FloatingTextManager>.Instance.Show (LoboAlfa.GetComponent<APC>().puntuacionAnimalPato.ToString(), 55, new Vector3 (Screen.width / 2f, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
			GameObject.Find("Player").GetComponent<PowerBar>().HealPower (120 + LoboAlfa.GetComponent<APC> ().scoreBoost);
			GameObject.Find("Player").GetComponent<HungryBar>().HealPower (100 + LoboAlfa.GetComponent<APC> ().scoreBoost);
		}else if(other.gameObject.name == "ciervo_walk" || other.gameObject.name == "ciervo_idle"){
			if (LoboAlfa.GetComponent<APC> ().Boosteando) {
				LoboAlfa.GetComponent<APC> ().puntuacionAnimal = 250;
			} else {
				LoboAlfa.GetComponent<APC> ().puntuacionAnimal = 125;
			}
			GameObject.Find ("GameManager").GetComponent<GameManager> ().score += LoboAlfa.GetComponent<APC> ().puntuacionAnimal + LoboAlfa.GetComponent<APC> ().scoreBoost;
			MonoSingleton<FloatingTextManager>.Instance.Show (LoboAlfa.GetComponent<APC>().puntuacionAnimal.ToString(), 55, new Vector3 (Screen.width / 2f, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
			GameObject.Find("Player").GetComponent<PowerBar>().HealPower (225 + LoboAlfa.GetComponent<APC> ().scoreBoost);
			GameObject.Find("Player").GetComponent<HungryBar>().HealPower (350 + LoboAlfa.GetComponent<APC> ().scoreBoost);
		}else if(other.gameObject.name == "rata_anim"){
			if (LoboAlfa.GetComponent<APC> ().Boosteando) {
				LoboAlfa.GetComponent<APC> ().puntuacionAnimal = 50;
			} else {
				LoboAlfa.GetComponent<APC> ().puntuacionAnimal = 25;
			}
			GameObject.Find ("GameManager").GetComponent<GameManager> ().score += LoboAlfa.GetComponent<APC> ().puntuacionAnimal + LoboAlfa.GetComponent<APC> ().scoreBoost;
			MonoSingleton<FloatingTextManager>.Instance.Show (LoboAlfa.GetComponent<APC>().puntuacionAnimal.ToString(), 55, new Vector3 (Screen.width / 2f, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
			GameObject.Find("Player").GetComponent<PowerBar>().HealPower (50 + LoboAlfa.GetComponent<APC> ().scoreBoost);
			GameObject.Find("Player").GetComponent<HungryBar>().HealPower (100 + LoboAlfa.GetComponent<APC> ().scoreBoost);
		}

		// Golden animals form a second chain checked after the first. Each gives twice the score
		// points of its ordinary counterpart, for example cabra_dorado 120 or 240 against
		// cabra_montesa 60 or 120.
		if (other.gameObject.name == "cerdo_dorado" || other.gameObject.name == "oveja_dorado") {
			if (LoboAlfa.GetComponent<APC> ().Boosteando) {
				LoboAlfa.GetComponent<APC> ().puntuacionAnimal = 160;
			} else {
				LoboAlfa.GetComponent<APC> ().puntuacionAnimal = 80;
			}
			GameObject.Find ("GameManager").GetComponent<GameManager> ().score += LoboAlfa.GetComponent<APC> ().puntuacionAnimal + LoboAlfa.GetComponent<APC> ().scoreBoost;
			MonoSingleton<FloatingTextManager>.Instance.Show (LoboAlfa.GetComponent<APC>().puntuacionAnimal.ToString(), 55, new Vector3 (Screen.width / 2f, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
			GameObject.Find("Player").GetComponent<PowerBar>().HealPower (100 + LoboAlfa.GetComponent<APC> ().scoreBoost);
			GameObject.Find("Player").GetComponent<HungryBar>().HealPower (250 + LoboAlfa.GetComponent<APC> ().scoreBoost);
		}else if(other.gameObject.name == "gallina_dorado" || other.gameObject.name == "rabbit_dorado"){
			if (LoboAlfa.GetComponent<APC> ().Boosteando) {
				LoboAlfa.GetComponent<APC> ().puntuacionAnimal = 120;
			} else {
				LoboAlfa.GetComponent<APC> ().puntuacionAnimal = 60;
			}
			GameObject.Find ("GameManager").GetComponent<GameManager> ().score += LoboAlfa.GetComponent<APC> ().puntuacionAnimal + LoboAlfa.GetComponent<APC> ().scoreBoost;
			MonoSingleton<FloatingTextManager>.Instance.Show (LoboAlfa.GetComponent<APC>().puntuacionAnimal.ToString(), 55, new Vector3 (Screen.width / 2f, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
			GameObject.Find("Player").GetComponent<PowerBar>().HealPower (100 + LoboAlfa.GetComponent<APC> ().scoreBoost);
			GameObject.Find("Player").GetComponent<HungryBar>().HealPower (150 + LoboAlfa.GetComponent<APC> ().scoreBoost);
		}else if(other.gameObject.name == "cabra_dorado"){
			if (LoboAlfa.GetComponent<APC> ().Boosteando) {
				LoboAlfa.GetComponent<APC> ().puntuacionAnimal = 240;
			} else {
				LoboAlfa.GetComponent<APC> ().puntuacionAnimal = 120;
			}
			GameObject.Find ("GameManager").GetComponent<GameManager> ().score += LoboAlfa.GetComponent<APC> ().puntuacionAnimal + LoboAlfa.GetComponent<APC> ().scoreBoost;
			MonoSingleton<FloatingTextManager>.Instance.Show (LoboAlfa.GetComponent<APC>().puntuacionAnimal.ToString(), 55, new Vector3 (Screen.width / 2f, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
			GameObject.Find("Player").GetComponent<PowerBar>().HealPower (200 + LoboAlfa.GetComponent<APC> ().scoreBoost);
			GameObject.Find("Player").GetComponent<HungryBar>().HealPower (300 + LoboAlfa.GetComponent<APC> ().scoreBoost);
		}else if(other.gameObject.name == "vaca_dorado"){
			if (LoboAlfa.GetComponent<APC> ().Boosteando) {
				LoboAlfa.GetComponent<APC> ().puntuacionAnimal = 80;
			} else {
				LoboAlfa.GetComponent<APC> ().puntuacionAnimal = 40;
			}
			GameObject.Find ("GameManager").GetComponent<GameManager> ().score += LoboAlfa.GetComponent<APC> ().puntuacionAnimal + LoboAlfa.GetComponent<APC> ().scoreBoost;
			MonoSingleton<FloatingTextManager>.Instance.Show (LoboAlfa.GetComponent<APC>().puntuacionAnimal.ToString(), 55, new Vector3 (Screen.width / 2f, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
			GameObject.Find("Player").GetComponent<PowerBar>().HealPower (100 + LoboAlfa.GetComponent<APC> ().scoreBoost);
			GameObject.Find("Player").GetComponent<HungryBar>().HealPower (500 + LoboAlfa.GetComponent<APC> ().scoreBoost);
		}else if(other.gameObject.name == "pato_dorado"){
			if (LoboAlfa.GetComponent<APC> ().Boosteando) {
				LoboAlfa.GetComponent<APC> ().puntuacionAnimalPato = 300;
			} else {
				LoboAlfa.GetComponent<APC> ().puntuacionAnimalPato = 150;
			}
			GameObject.Find ("GameManager").GetComponent<GameManager> ().score += LoboAlfa.GetComponent<APC> ().puntuacionAnimalPato + LoboAlfa.GetComponent<APC> ().scoreBoost;
			MonoSingleton<FloatingTextManager>.Instance.Show (LoboAlfa.GetComponent<APC>().puntuacionAnimalPato.ToString(), 55, new Vector3 (Screen.width / 2f, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
			GameObject.Find("Player").GetComponent<PowerBar>().HealPower (240 + LoboAlfa.GetComponent<APC> ().scoreBoost);
			GameObject.Find("Player").GetComponent<HungryBar>().HealPower (150 + LoboAlfa.GetComponent<APC> ().scoreBoost);
		}else if(other.gameObject.name == "ciervo_dorado"){
			if (LoboAlfa.GetComponent<APC> ().Boosteando) {
				LoboAlfa.GetComponent<APC> ().puntuacionAnimal = 500;
			} else {
				LoboAlfa.GetComponent<APC> ().puntuacionAnimal = 250;
			}
			GameObject.Find ("GameManager").GetComponent<GameManager> ().score += LoboAlfa.GetComponent<APC> ().puntuacionAnimal + LoboAlfa.GetComponent<APC> ().scoreBoost;
			MonoSingleton<FloatingTextManager>.Instance.Show (LoboAlfa.GetComponent<APC>().puntuacionAnimal.ToString(), 55, new Vector3 (Screen.width / 2f, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
			GameObject.Find("Player").GetComponent<PowerBar>().HealPower (450 + LoboAlfa.GetComponent<APC> ().scoreBoost);
			GameObject.Find("Player").GetComponent<HungryBar>().HealPower (400 + LoboAlfa.GetComponent<APC> ().scoreBoost);
		}

		// Enemy hits are ignored while a crash effect from this companion still exists, which
		// happens only if it was reactivated within 1.1 s of its last death. Otherwise sound,
		// effect, death count and deactivation happen together.
		if (other.gameObject.tag == "Enemies" || other.gameObject.tag == "PropEnemies") {
			if (choqueParticulasClone == null) {
                SoundManager.instance.RandomizeSfx2 (desaparecer);

                choqueParticulasClone = Instantiate (choqueParticulas, this.transform.position + new Vector3 (0, 1.3f, 0), this.transform.rotation);
				Destroy (choqueParticulasClone, 1.1f);

                PowerBar.alliesVivos--;
                allieOut = true;
                // Deactivating stops Update and further triggers; allieOut makes the next
                // activation place the companion next to the player.
                this.gameObject.SetActive(false);
			}
		}
        // This branch has no effect guard, so it removes the companion on every contact.
        if (other.gameObject.tag == "MuerteSideral")
        {
            SoundManager.instance.RandomizeSfx2 (desaparecer);

            choqueParticulasClone = Instantiate(choqueParticulas, this.transform.position + new Vector3(0, 1.3f, 0), this.transform.rotation);
            Destroy(choqueParticulasClone, 1.1f);

            PowerBar.alliesVivos--;
            allieOut = true;
            this.gameObject.SetActive(false);
        }
	}

    /// <summary>
    /// Unity calls this only while a CharacterController on this object moves into a collider.
    /// </summary>
    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        // The star effect is limited to one live instance and plays even when the fence is not
        // pushed.
        if (hit.gameObject.tag == "vallaNormal" && estrellasParticulasClone == null)
        {
            estrellasParticulasClone = Instantiate(estrellasParticulas, this.transform.position + new Vector3(0, 1.3f, 0), this.transform.rotation);
            Destroy(estrellasParticulasClone, 1.1f);
        }

        if (hit.gameObject.tag == "vallaNormal") {
			hit.gameObject.GetComponent<Animation>().Play ("vallaEscala");

			Rigidbody body = hit.collider.attachedRigidbody;

			// Fences without a dynamic rigidbody only play the scale animation and are neither
			// pushed nor destroyed.
			if (body == null || body.isKinematic)
				return;

			// A strongly downward move direction means landing on the fence from above, which does
			// not push it.
			if (hit.moveDirection.y < -0.3f)
				return;

			Vector3 pushDirection = new Vector3(hit.moveDirection.x, 0, hit.moveDirection.z);
			// Only the horizontal direction is kept; with pushPower 20, a move direction of (0.6,
			// -0.2, 0.8) gives a velocity of (12, 0, 16).
			body.velocity = pushDirection * pushPower;

			// Clearing all constraints lets the pushed fence spin and tumble freely.
			body.constraints = RigidbodyConstraints.None;

			// The fence object is removed one second after a push, whether or not it is hit again.
			Destroy (hit.gameObject, 1);
		}
    }
}
