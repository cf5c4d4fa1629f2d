/*
 * Keeps a companion character at a fixed offset from the object tagged "Player", copies its facing
 * and echoes its jumps, and turns whatever the companion touches into rewards credited to that
 * leader. Update rebuilds a target position each frame from the leader's x and z and the
 * companion's own y, and lifts y only while the shared jump flag on APC is set. OnTriggerEnter
 * adds score, coins, gems, hunger and power to the leader's components and to GameManager, or
 * removes the companion on enemies and hazards. Every removal decrements PowerBar.alliesVivos,
 * sets allieOut and deactivates the object, so the first Update after reactivation snaps it back
 * beside the leader.
 */
using UnityEngine;

public class AllieController2 : MonoBehaviour {

    /// <summary>
    /// alliePos is the companion's own position and loboAlfaPos the leader's; Update refreshes both
    /// before using them.
    /// </summary>
    Vector3 alliePos, loboAlfaPos;
    /// <summary>
    /// Leader rotation, copied onto the companion at the end of each Update so both face the same
    /// way.
    /// </summary>
    Quaternion LARotation;
	/// <summary>
	/// Per-frame target position: leader x + 3 and z - 1, with the companion's own y plus any jump
	/// lift.
	/// </summary>
	Vector3 loboAlfaPosAllieUno;
	/// <summary>
	/// Speed multiplier for fences shoved in OnControllerColliderHit; at the default 20, a
	/// horizontal move direction of (0.6, 0, 0.8) gives a fence velocity of (12, 0, 16).
	/// </summary>
	public float pushPower = 20f;
    /// <summary>
    /// True until the first Update places the companion, and set back to true on each removal path.
    /// </summary>
    private bool allieOut = true;
	/// <summary>
	/// saltaAlfa holds the leader's jump flag for this frame, while saltando keeps last frame's
	/// state, so the start and the end of a jump are each handled once.
	/// </summary>
	bool saltaAlfa, saltando;
	/// <summary>
	/// saltoBaseAlfa is the leader's y when the jump starts, saltoAlfa the leader's current height
	/// above it, saltoAux last frame's height, and incrementoSalto the change between the two.
	/// </summary>
	float saltoBaseAlfa, saltoAlfa, incrementoSalto, saltoAux;
	
	Animator anim;
	
	/// <summary>
	/// Each prefab is paired with a Clone field holding its live instance; where a null check
	/// guards the spawn, no second effect appears until Destroy removes the first after 1.1
	/// seconds.
	/// </summary>
	public GameObject choqueParticulas, choqueParticulasClone;
	public GameObject estrellasParticulas, estrellasParticulasClone;
    public GameObject CoinFX, CoinFXClone;
    public GameObject GemFX, GemFXClone;

    /// <summary>
    /// The leader, found by tag in Start; rewards go through its APC and HungryBar components.
    /// </summary>
    GameObject LoboAlfa;
	
	Rigidbody cuerpoLobo;
	
	/// <summary>
	/// sonidoComer plays when plain food is picked up, and desaparecer when an enemy or hazard
	/// removes the companion.
	/// </summary>
	public AudioClip sonidoComer, desaparecer;

	/// <summary>
	/// Places the companion at leader + (3, 3, -1): a leader at (0, 0, 10) puts it at (3, 3, 9).
	/// Update reads anim and cuerpoLobo every frame, so both components must exist on this object.
	/// </summary>
	void Start () {
        loboAlfaPos = GameObject.FindGameObjectWithTag("Player").transform.position;
        LARotation = GameObject.FindGameObjectWithTag("Player").transform.rotation;
        LoboAlfa = GameObject.FindGameObjectWithTag("Player");
		
		anim = GetComponent<Animator>();
		print("velocidad lobillo2: " + anim.speed);
		
		alliePos = new Vector3 (loboAlfaPos.x + 3, loboAlfaPos.y + 3, loboAlfaPos.z - 1);
		this.transform.position = alliePos;
		
		cuerpoLobo = GetComponent<Rigidbody>();
	}
	
	
	void Update () {
		// allieOut is true at start and is set again whenever the companion is deactivated, so on
		// reactivation the first Update snaps it back beside the leader, where it stands now.
		if (allieOut == true){
		loboAlfaPos = GameObject.FindGameObjectWithTag("Player").transform.position;
		alliePos = new Vector3 (loboAlfaPos.x + 3, loboAlfaPos.y + 3, loboAlfaPos.z - 1);
		this.transform.position = alliePos;
		allieOut=false;
		}
		// The speed goes up to 1.1 whenever layer 0 is in the run state, and this class never
		// lowers it again, so the new speed carries into later states.
		if (anim.GetCurrentAnimatorStateInfo (0).IsName ("run")) {
			anim.speed = 1.1f;
		}
		//hace que el lobillo se mueva a la derecha de lobo alfa
		alliePos = this.transform.position;
		loboAlfaPos = GameObject.FindGameObjectWithTag("Player").transform.position;
		loboAlfaPosAllieUno.x = loboAlfaPos.x + 3;
		// Y comes from the companion's own position, not the leader's, so the companion follows
		// the leader vertically only through the jump lift below.
		loboAlfaPosAllieUno.y = alliePos.y;
		loboAlfaPosAllieUno.z = loboAlfaPos.z - 1;
		
		LARotation = GameObject.FindGameObjectWithTag("Player").transform.rotation;
				
		// Physics.gravity is scene-wide, so this line sets (0, -4, 0) for every rigidbody on each
		// frame, not only for this one.
		Physics.gravity = new Vector3 (0,-4,0);
		
		//Salto Alfa, salta a la vez que Alfa
		saltaAlfa = APC.saltamosTodos;

		// Rising edge of the shared flag: the jump trigger fires once, and the counters reset so
		// the lift is measured from the leader's current height.
		if(saltaAlfa == true && saltando == false){
			anim.SetTrigger("jump");
			saltando = true;
			saltoBaseAlfa = loboAlfaPos.y;
			saltoAux = 0;
			saltoAlfa = 0;
			incrementoSalto = 0;
		}
		
		if(saltando == true){
				cuerpoLobo.useGravity = true;
				// Only the leader's rise is followed. With a base y of 0, heights of 0.5 and then
				// 0.8 give increments of 0.5 and 0.3, which add 0.85 and then 0.51 to the
				// companion's y. Falling frames give negative increments and add nothing.
				saltoAlfa = loboAlfaPos.y - saltoBaseAlfa;
				incrementoSalto = saltoAlfa - saltoAux;
				saltoAux = saltoAlfa;
				
				if(incrementoSalto > 0){
				loboAlfaPosAllieUno.y = loboAlfaPosAllieUno.y + incrementoSalto*1.7f;
				}
		}
		
		// Falling edge: the flag went false while a jump was in progress, so the landing trigger
		// fires once.
		if(saltaAlfa == false && saltando == true){
			cuerpoLobo.useGravity = true;
			saltando = false;
			anim.SetTrigger("tocaSuelo");
		}
		
		// Writing the transform every frame overrides any x and z movement the rigidbody made
		// since the last frame; y keeps such movement because it was read back from the transform
		// at the top of Update.
		this.transform.position = loboAlfaPosAllieUno;
		this.transform.rotation = LARotation;
        // Dropping below y = -5 counts as falling off. The companion is removed as on an enemy
        // hit, but without the sound or the effect.
        if (this.transform.position.y < -5)
        {
            PowerBar.alliesVivos--;   
           	allieOut = true;
			this.gameObject.SetActive(false);
        }

	}
	
	/// <summary>
	/// The checks are separate ifs rather than else-ifs, so one collider can match several blocks;
	/// Coins and Gems rely on this to award points first and then spawn their effect.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "BoostCarne"){
            // Meat sets the leader's boost flag, which selects the higher value in every animal
            // branch below, and heals hunger by 1000 plus scoreBoost.
            LoboAlfa.GetComponent<APC>().Boosteando=true;
            anim.SetTrigger("comer");
            anim.Play("comiendo");
            LoboAlfa.GetComponent<HungryBar>().HealPower(1000+LoboAlfa.GetComponent<APC>().scoreBoost);
			Destroy(other.gameObject);
		}
	if (other.gameObject.tag == "BoostPizza"){
            LoboAlfa.GetComponent<APC>().Boosteando = true;
            // Halves the leader's hunger rate once; the leader's Update restores it.
            if (!LoboAlfa.GetComponent<APC>().hungryVel)
                LoboAlfa.GetComponent<HungryBar>().hungerSpeed = LoboAlfa.GetComponent<HungryBar>().hungerSpeed / 2;
            LoboAlfa.GetComponent<APC>().hungryVel = true;
            anim.SetTrigger("comer");
            anim.Play("comiendo");
            LoboAlfa.GetComponent<HungryBar>().HealPower(200+LoboAlfa.GetComponent<APC>().scoreBoost);
			Destroy(other.gameObject);
		}		
	if (other.gameObject.tag == "Magnet"){
            // Magnet sets two flags on the leader and turns on its magnet particles; nothing in
            // this class clears them.
            LoboAlfa.GetComponent<APC>().BoosteandoPizza = true;
            LoboAlfa.GetComponent<APC>().coinMag = true;
			LoboAlfa.GetComponent<APC>().imanParticulas.SetActive(true);
			Destroy(other.gameObject);
		}
if (other.gameObject.tag == "Comida"){
		// Plain food only plays a sound and the eating animation; it grants no score and no
		// hunger.
		SoundManager.instance.RandomizeSfx2(sonidoComer);
		anim.SetTrigger("comer");
		anim.Play("comiendo");
			Destroy(other.gameObject);
		}
	
		
		if (other.gameObject.tag == "Coins"){
            // Score and coinsRound each grow by 10 plus scoreBoost, so with a scoreBoost of 5 both
            // gain 15.
            GameObject.Find("GameManager").GetComponent<GameManager>().score = GameObject.Find("GameManager").GetComponent<GameManager>().score + 10+LoboAlfa.GetComponent<APC>().scoreBoost;
			GameObject.Find("GameManager").GetComponent<GameManager>().Coins();
			LoboAlfa.GetComponent<APC>().coinsRound = LoboAlfa.GetComponent<APC>().coinsRound + 10+LoboAlfa.GetComponent<APC>().scoreBoost;
			Destroy(other.gameObject);
		}
		
		if (other.gameObject.tag == "CoinsBig"){
            GameObject.Find("GameManager").GetComponent<GameManager>().score = GameObject.Find("GameManager").GetComponent<GameManager>().score + 25 + LoboAlfa.GetComponent<APC>().scoreBoost;
			GameObject.Find("GameManager").GetComponent<GameManager>().CoinsBig();
			LoboAlfa.GetComponent<APC>().coinsRound = LoboAlfa.GetComponent<APC>().coinsRound + 25+LoboAlfa.GetComponent<APC>().scoreBoost;
			Destroy(other.gameObject);
		}
		
		// other can still be read after the Destroy above because Unity destroys objects at the
		// end of the frame. The effect spawns 1.3 units up and 1 unit along world z.
		if (other.gameObject.tag == "Coins" && CoinFXClone == null){
			CoinFXClone = Instantiate(CoinFX, this.transform.position + new Vector3(0,1.3f,1), this.transform.rotation);
			Destroy(CoinFXClone, 1.1f);
		}

		if (other.gameObject.tag == "Gems"){
            GameObject.Find("GameManager").GetComponent<GameManager>().score = GameObject.Find("GameManager").GetComponent<GameManager>().score + 50 + LoboAlfa.GetComponent<APC>().scoreBoost;
			GameObject.Find("GameManager").GetComponent<GameManager>().Gems();
			// gemsRound counts gems one by one whatever scoreBoost is, while score gains 50 plus
			// scoreBoost.
			LoboAlfa.GetComponent<APC>().gemsRound = LoboAlfa.GetComponent<APC>().gemsRound + 1;
			Destroy(other.gameObject);
		}
		
		if (other.gameObject.tag == "Gems" && GemFXClone == null){
			GemFXClone = Instantiate(GemFX, this.transform.position + new Vector3(0,1.3f,0), this.transform.rotation);
			Destroy(GemFXClone, 1.1f);
		}		
		
		if (other.gameObject.tag == "GiftBox"){
			// Gift boxes go through GameManager.Instance instead of a name lookup and give no
			// score.
			GameManager.Instance.numGiftBox++;
			Destroy(other.gameObject);
		}

		//ANIMALS POINTS
        if(other.gameObject.name == "cerdo_pastando" || other.gameObject.name == "oveja_pastando"){
			if(LoboAlfa.GetComponent<APC>().Boosteando == true){
				LoboAlfa.GetComponent<APC>().puntuacionAnimal = 80;
			}
			else{
			LoboAlfa.GetComponent<APC>().puntuacionAnimal = 40;
			}
            GameObject.Find("GameManager").GetComponent<GameManager>().score = GameObject.Find("GameManager").GetComponent<GameManager>().score + LoboAlfa.GetComponent<APC>().puntuacionAnimal + LoboAlfa.GetComponent<APC>().scoreBoost;
            // The floating text sits in screen space at half the width and height / 3.5; on a
            // 1920x1080 screen that is (960, about 308.6).
            MonoSingleton<FloatingTextManager>.Instance.Show("" + LoboAlfa.GetComponent<APC>().puntuacionAnimal, 55, new Vector3(Screen.width / 2, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
            // The bars are found on the object named Player, while points go through LoboAlfa,
            // which was found by tag. A boosted pig with a scoreBoost of 5 adds 85 to score, shows
            // 80, and heals power by 55 and hunger by 205.
            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(50 + LoboAlfa.GetComponent<APC>().scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(200 + LoboAlfa.GetComponent<APC>().scoreBoost);
        }
		else if(other.gameObject.name == "gallina_pastando" || other.gameObject.name == "rabbit_walk"){
			if(LoboAlfa.GetComponent<APC>().Boosteando == true){
				LoboAlfa.GetComponent<APC>().puntuacionAnimal = 60;
			}
			else{
			LoboAlfa.GetComponent<APC>().puntuacionAnimal = 30;
			}
            GameObject.Find("GameManager").GetComponent<GameManager>().score = GameObject.Find("GameManager").GetComponent<GameManager>().score + LoboAlfa.GetComponent<APC>().puntuacionAnimal + LoboAlfa.GetComponent<APC>().scoreBoost;
            MonoSingleton<FloatingTextManager>.Instance.Show("" + LoboAlfa.GetComponent<APC>().puntuacionAnimal, 55, new Vector3(Screen.width / 2, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(50 + LoboAlfa.GetComponent<APC>().scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(100 + LoboAlfa.GetComponent<APC>().scoreBoost);
        }
		else if(other.gameObject.name == "cabra_montesa"){
			if(LoboAlfa.GetComponent<APC>().Boosteando == true){
				LoboAlfa.GetComponent<APC>().puntuacionAnimal = 120;
			}
			else{
			LoboAlfa.GetComponent<APC>().puntuacionAnimal = 60;
			}
            GameObject.Find("GameManager").GetComponent<GameManager>().score = GameObject.Find("GameManager").GetComponent<GameManager>().score + LoboAlfa.GetComponent<APC>().puntuacionAnimal + LoboAlfa.GetComponent<APC>().scoreBoost;
            MonoSingleton<FloatingTextManager>.Instance.Show("" + LoboAlfa.GetComponent<APC>().puntuacionAnimal, 55, new Vector3(Screen.width / 2, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(100 + LoboAlfa.GetComponent<APC>().scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(250 + LoboAlfa.GetComponent<APC>().scoreBoost);
        }
		else if(other.gameObject.name == "vaca_run"){
			if(LoboAlfa.GetComponent<APC>().Boosteando == true){
				LoboAlfa.GetComponent<APC>().puntuacionAnimal = 40;
			}
			else{
			LoboAlfa.GetComponent<APC>().puntuacionAnimal = 20;
			}
            GameObject.Find("GameManager").GetComponent<GameManager>().score = GameObject.Find("GameManager").GetComponent<GameManager>().score + LoboAlfa.GetComponent<APC>().puntuacionAnimal + LoboAlfa.GetComponent<APC>().scoreBoost;
            MonoSingleton<FloatingTextManager>.Instance.Show("" + LoboAlfa.GetComponent<APC>().puntuacionAnimal, 55, new Vector3(Screen.width / 2, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(50 + LoboAlfa.GetComponent<APC>().scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(300 + LoboAlfa.GetComponent<APC>().scoreBoost);
        }
		else if(other.gameObject.name == "pato_relax"){
            //150-75
			if(LoboAlfa.GetComponent<APC>().Boosteando == true){
				LoboAlfa.GetComponent<APC>().puntuacionAnimalPato = 150;
			}
			else{
			LoboAlfa.GetComponent<APC>().puntuacionAnimalPato = 75;
			}
            GameObject.Find("GameManager").GetComponent<GameManager>().score = GameObject.Find("GameManager").GetComponent<GameManager>().score + LoboAlfa.GetComponent<APC>().puntuacionAnimalPato + LoboAlfa.GetComponent<APC>().scoreBoost;
            MonoSingleton<FloatingTextManager>.Instance.Show("" + LoboAlfa.GetComponent<APC>().puntuacionAnimalPato, 55, new Vector3(Screen.width / 2, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(120 + LoboAlfa.GetComponent<APC>().scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(100 + LoboAlfa.GetComponent<APC>().scoreBoost);
        }
		else if(other.gameObject.name == "ciervo_walk" || other.gameObject.name == "ciervo_idle"){
            //250-125
			if(LoboAlfa.GetComponent<APC>().Boosteando == true){
				LoboAlfa.GetComponent<APC>().puntuacionAnimal = 250;
			}
			else{
			LoboAlfa.GetComponent<APC>().puntuacionAnimal = 125;
			}
            GameObject.Find("GameManager").GetComponent<GameManager>().score = GameObject.Find("GameManager").GetComponent<GameManager>().score + LoboAlfa.GetComponent<APC>().puntuacionAnimal + LoboAlfa.GetComponent<APC>().scoreBoost;
            MonoSingleton<FloatingTextManager>.Instance.Show("" + LoboAlfa.GetComponent<APC>().puntuacionAnimal, 55, new Vector3(Screen.width / 2, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(225 + LoboAlfa.GetComponent<APC>().scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(350 + LoboAlfa.GetComponent<APC>().scoreBoost);
        }
		else if(other.gameObject.name == "rata_anim"){
            //50-25
			if(LoboAlfa.GetComponent<APC>().Boosteando == true){
				LoboAlfa.GetComponent<APC>().puntuacionAnimal = 50;
			}
			else{
			LoboAlfa.GetComponent<APC>().puntuacionAnimal = 25;
			}
            GameObject.Find("GameManager").GetComponent<GameManager>().score = GameObject.Find("GameManager").GetComponent<GameManager>().score + LoboAlfa.GetComponent<APC>().puntuacionAnimal + LoboAlfa.GetComponent<APC>().scoreBoost;
            MonoSingleton<FloatingTextManager>.Instance.Show("" + LoboAlfa.GetComponent<APC>().puntuacionAnimal, 55, new Vector3(Screen.width / 2, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(50 + LoboAlfa.GetComponent<APC>().scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(100 + LoboAlfa.GetComponent<APC>().scoreBoost);
        }
		//GOLD ANIMALS POINTS
		if(other.gameObject.name == "cerdo_dorado" || other.gameObject.name == "oveja_dorado"){
            //160-80
			if(LoboAlfa.GetComponent<APC>().Boosteando == true){
				LoboAlfa.GetComponent<APC>().puntuacionAnimal = 160;
			}
			else{
			LoboAlfa.GetComponent<APC>().puntuacionAnimal = 80;
			}
            GameObject.Find("GameManager").GetComponent<GameManager>().score = GameObject.Find("GameManager").GetComponent<GameManager>().score + LoboAlfa.GetComponent<APC>().puntuacionAnimal + LoboAlfa.GetComponent<APC>().scoreBoost;
            MonoSingleton<FloatingTextManager>.Instance.Show("" + LoboAlfa.GetComponent<APC>().puntuacionAnimal, 55, new Vector3(Screen.width / 2, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(100 + LoboAlfa.GetComponent<APC>().scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(250 + LoboAlfa.GetComponent<APC>().scoreBoost);
        }
		else if(other.gameObject.name == "gallina_dorado" || other.gameObject.name == "rabbit_dorado"){
            //120-60
			if(LoboAlfa.GetComponent<APC>().Boosteando == true){
				LoboAlfa.GetComponent<APC>().puntuacionAnimal = 120;
			}
			else{
			LoboAlfa.GetComponent<APC>().puntuacionAnimal = 60;
			}
            GameObject.Find("GameManager").GetComponent<GameManager>().score = GameObject.Find("GameManager").GetComponent<GameManager>().score + LoboAlfa.GetComponent<APC>().puntuacionAnimal + LoboAlfa.GetComponent<APC>().scoreBoost;
            MonoSingleton<FloatingTextManager>.Instance.Show("" + LoboAlfa.GetComponent<APC>().puntuacionAnimal, 55, new Vector3(Screen.width / 2, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(100 + LoboAlfa.GetComponent<APC>().scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(150 + LoboAlfa.GetComponent<APC>().scoreBoost);
        }
		else if(other.gameObject.name == "cabra_dorado"){
            //240-120
			if(LoboAlfa.GetComponent<APC>().Boosteando == true){
				LoboAlfa.GetComponent<APC>().puntuacionAnimal = 240;
			}
			else{
			LoboAlfa.GetComponent<APC>().puntuacionAnimal = 120;
			}
            GameObject.Find("GameManager").GetComponent<GameManager>().score = GameObject.Find("GameManager").GetComponent<GameManager>().score + LoboAlfa.GetComponent<APC>().puntuacionAnimal + LoboAlfa.GetComponent<APC>().scoreBoost;
            MonoSingleton<FloatingTextManager>.Instance.Show("" + LoboAlfa.GetComponent<APC>().puntuacionAnimal, 55, new Vector3(Screen.width / 2, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(200 + LoboAlfa.GetComponent<APC>().scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(300 + LoboAlfa.GetComponent<APC>().scoreBoost);
        }
		else if(other.gameObject.name == "vaca_dorado"){
            //80-40
			if(LoboAlfa.GetComponent<APC>().Boosteando == true){
				LoboAlfa.GetComponent<APC>().puntuacionAnimal = 80;
			}
			else{
			LoboAlfa.GetComponent<APC>().puntuacionAnimal = 40;
			}
            GameObject.Find("GameManager").GetComponent<GameManager>().score = GameObject.Find("GameManager").GetComponent<GameManager>().score + LoboAlfa.GetComponent<APC>().puntuacionAnimal + LoboAlfa.GetComponent<APC>().scoreBoost;
            MonoSingleton<FloatingTextManager>.Instance.Show("" + LoboAlfa.GetComponent<APC>().puntuacionAnimal, 55, new Vector3(Screen.width / 2, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(100 + LoboAlfa.GetComponent<APC>().scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(500 + LoboAlfa.GetComponent<APC>().scoreBoost);
        }
		else if(other.gameObject.name == "pato_dorado"){
            //300-150
			if(LoboAlfa.GetComponent<APC>().Boosteando == true){
				LoboAlfa.GetComponent<APC>().puntuacionAnimalPato = 300;
			}
			else{
			LoboAlfa.GetComponent<APC>().puntuacionAnimalPato = 150;
			}
            GameObject.Find("GameManager").GetComponent<GameManager>().score = GameObject.Find("GameManager").GetComponent<GameManager>().score + LoboAlfa.GetComponent<APC>().puntuacionAnimalPato + LoboAlfa.GetComponent<APC>().scoreBoost;
            MonoSingleton<FloatingTextManager>.Instance.Show("" + LoboAlfa.GetComponent<APC>().puntuacionAnimalPato, 55, new Vector3(Screen.width / 2, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(240 + LoboAlfa.GetComponent<APC>().scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(150 + LoboAlfa.GetComponent<APC>().scoreBoost);
        }
		else if(other.gameObject.name == "ciervo_dorado"){
            //500-250
			if(LoboAlfa.GetComponent<APC>().Boosteando == true){
				LoboAlfa.GetComponent<APC>().puntuacionAnimal = 500;
			}
			else{
			LoboAlfa.GetComponent<APC>().puntuacionAnimal = 250;
			}
            GameObject.Find("GameManager").GetComponent<GameManager>().score = GameObject.Find("GameManager").GetComponent<GameManager>().score + LoboAlfa.GetComponent<APC>().puntuacionAnimal + LoboAlfa.GetComponent<APC>().scoreBoost;
            MonoSingleton<FloatingTextManager>.Instance.Show("" + LoboAlfa.GetComponent<APC>().puntuacionAnimal, 55, new Vector3(Screen.width / 2, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(450 + LoboAlfa.GetComponent<APC>().scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(400 + LoboAlfa.GetComponent<APC>().scoreBoost);
        }
		//END OF ANIMAL POINTS
		if (other.gameObject.tag == "Enemies" || other.gameObject.tag == "PropEnemies"){
			// The null guard lets only one removal happen while a crash effect is alive. The
			// effect is spawned before deactivation, so it stays visible after the companion
			// disappears.
			if (choqueParticulasClone == null){
			SoundManager.instance.RandomizeSfx2(desaparecer);
			choqueParticulasClone = Instantiate(choqueParticulas, this.transform.position + new Vector3(0,1.3f,0), this.transform.rotation);
            Destroy(choqueParticulasClone, 1.1f);
            PowerBar.alliesVivos--;
			allieOut = true;
			this.gameObject.SetActive(false);
			}
		}
		
		// This path has no null guard, so every hit here plays the sound, spawns an effect,
		// decrements alliesVivos and deactivates the companion.
		if (other.gameObject.tag == "MuerteSideral"){
			SoundManager.instance.RandomizeSfx2(desaparecer);
			choqueParticulasClone = Instantiate(choqueParticulas, this.transform.position + new Vector3(0,1.3f,0), this.transform.rotation);
            Destroy(choqueParticulasClone, 1.1f);
            PowerBar.alliesVivos--;
			allieOut = true;
			this.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Unity raises this only for moves made through a CharacterController on this object. Fences
	/// tagged vallaNormal play their scale animation, and if they have a non-kinematic rigidbody
	/// they are shoved along the move direction.
	/// </summary>
	void OnControllerColliderHit(ControllerColliderHit hit){
	 if(hit.gameObject.tag == "vallaNormal" && estrellasParticulasClone == null){
			estrellasParticulasClone = Instantiate(estrellasParticulas, this.transform.position + new Vector3(0,1.3f,0), this.transform.rotation);
            Destroy(estrellasParticulasClone, 1.1f);
		}
		if (hit.gameObject.tag == "vallaNormal"){
			hit.gameObject.GetComponent<Animation>().Play("vallaEscala");
		Rigidbody body = hit.collider.attachedRigidbody;
 
		//Si no hay un rigidbody ó es kinematico no aplicamos fuerza
		if (body == null || body.isKinematic == true){
			return;
		}
		
		// A strongly downward move means the companion is landing on top of the fence, so the
		// fence is not pushed.
		if (hit.moveDirection.y < -0.3f){
			return;
		}
		
		// The vertical component is dropped so the fence is pushed only horizontally.
		Vector3 pushDir = new Vector3(hit.moveDirection.x, 0, hit.moveDirection.z);
 
		//Aplicamos velocidad al rigidbody
		body.velocity = pushDir * pushPower;
		// Clearing all constraints lets the fence move and rotate freely under the push; it is
		// destroyed one second later.
		body.constraints = RigidbodyConstraints.None;
		Destroy(hit.gameObject, 1f);
		}
	}
}
