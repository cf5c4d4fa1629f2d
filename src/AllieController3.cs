/*
 * Drives a companion that follows the object tagged Player at a fixed offset of -1.5 on x and -0.5
 * on z, copying its rotation every frame and keeping its own height except while mirroring a jump.
 * Jumps start and end from the static APC.saltamosTodos flag; during one, each frame's rise of the
 * player is added to the companion's height at 1.7 times. Trigger contacts credit score to the
 * GameManager, heal the player's PowerBar and HungryBar, and set boost flags on the player's APC.
 * Enemy hits, certain trigger tags or a fall below y -5 deactivate it, decrement
 * PowerBar.alliesVivos and set allieOut so the next Update respawns it.
 */
using UnityEngine;

public class AllieController3 : MonoBehaviour
{

    /// <summary>
    /// The companion's own position, read back each Update so its current height carries into the
    /// follow target.
    /// </summary>
    Vector3 alliePos;

    /// <summary>
    /// Player position, refreshed every Update by a tag lookup.
    /// </summary>
    Vector3 loboAlfaPos;
    Quaternion LARotation;
    /// <summary>
    /// Follow target written to the transform each Update: the player's x and z with the fixed
    /// offset, plus the companion's own y and any jump rise.
    /// </summary>
    Vector3 loboAlfaPosAllieUno;

    /// <summary>
    /// Copy of APC.saltamosTodos for the current frame. Its rising edge starts a jump and its
    /// falling edge ends one.
    /// </summary>
    bool saltaAlfa;
    /// <summary>
    /// True from the start to the end of a mirrored jump, so the jump trigger does not fire again
    /// on every frame while the flag stays set.
    /// </summary>
    bool saltando;

    /// <summary>
    /// Player height when the current jump began; all jump heights are measured from it.
    /// </summary>
    float saltoBaseAlfa;
    /// <summary>
    /// Player height above saltoBaseAlfa in the current frame.
    /// </summary>
    float saltoAlfa;

    /// <summary>
    /// Change in saltoAlfa since the previous frame; only positive values move the companion.
    /// </summary>
    float incrementoSalto;
    /// <summary>
    /// saltoAlfa from the previous frame, so incrementoSalto is a per-frame difference.
    /// </summary>
    float saltoAux;

    /// <summary>
    /// Starts true so the first Update places the companion; every removal path sets it again
    /// before deactivating.
    /// </summary>
    bool allieOut = true;

    // Animator
    private Animator anim;
    //Rigidbody del aliado ---
    private Rigidbody cuerpoLobo;

    //Variables Choque de carnala
    public GameObject choqueParticulas;
    /// <summary>
    /// Holds the current crash effect. While it exists, the enemy-hit branch does nothing; Unity's
    /// null comparison turns true once the effect is destroyed after 1.1 s.
    /// </summary>
    public GameObject choqueParticulasClone;

    // Variables Salto de vallas
    public GameObject estrellasParticulas;
    /// <summary>
    /// Current fence-hit effect. A new one spawns only after this one is destroyed, so this script
    /// keeps at most one at a time.
    /// </summary>
    public GameObject estrellasParticulasClone;

    // Variables Coins
    public GameObject CoinFX;
    /// <summary>
    /// Current coin effect, which gates coin FX the same way; coins still score while it exists.
    /// </summary>
    public GameObject CoinFXClone;

    // Variables Gems
    public GameObject GemFX;
    /// <summary>
    /// Current gem effect, which gates gem FX the same way; gems still score while it exists.
    /// </summary>
    public GameObject GemFXClone;

    // Lobo alfa
    private GameObject LoboAlfa;

    // Variables coger objeto
    public AudioClip sonidoComer;

    // Variables desaparecer
    public AudioClip desaparecer;
    // Use this for initialization
    void Start()
    {
        // Requires an active object tagged Player when the companion starts; if none is found, the
        // lookup returns null and reading its transform fails.
        loboAlfaPos = GameObject.FindGameObjectWithTag("Player").transform.position;
        LARotation = GameObject.FindGameObjectWithTag("Player").transform.rotation;
        LoboAlfa = GameObject.FindGameObjectWithTag("Player");

        // The Animator and Rigidbody must be on this object, because Update and the trigger code
        // use both without null checks.
        anim = GetComponent<Animator>();

        // The spawn point is 3 units above the player and offset on x and z. For example, a player
        // at (10, 0, 5) places the companion at (8.5, 3, 4.5).
        alliePos = new Vector3(loboAlfaPos.x - 1.5f, loboAlfaPos.y + 3.0f, loboAlfaPos.z - 0.5f);
        transform.position = alliePos;

        cuerpoLobo = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        // allieOut is true on first run and after the companion is removed. On the first Update
        // after reactivation, the companion is placed back at the spawn offset from the player's
        // current position.
        if (allieOut)
        {
            loboAlfaPos = GameObject.FindGameObjectWithTag("Player").transform.position;
            alliePos = new Vector3(loboAlfaPos.x - 1.5f, loboAlfaPos.y + 3.0f, loboAlfaPos.z - 0.5f);
            transform.position = alliePos;

            allieOut = false;
        }
        

        // Resets playback to normal speed whenever base layer 0 is in the run state.
        if (anim.GetCurrentAnimatorStateInfo(0).IsName("run"))
        {
            anim.speed = 1.0f + 0.0f;
        }

        // Keeps the companion's current y, which physics may have changed since the last frame, so
        // only x and z snap to the player.
        alliePos = transform.position;
        loboAlfaPos = GameObject.FindGameObjectWithTag("Player").transform.position;

        // Same x and z offset as the spawn point, so the companion trails the player on its -x, -z
        // side.
        loboAlfaPosAllieUno.x = loboAlfaPos.x - 1.5f;
        loboAlfaPosAllieUno.y = alliePos.y;
        loboAlfaPosAllieUno.z = loboAlfaPos.z - 0.5f;

        // The rotation is copied outright, so the companion faces wherever the player faces.
        LARotation = GameObject.FindGameObjectWithTag("Player").transform.rotation;

        // Sets gravity for every rigidbody in the scene, not just this one, and does so every
        // frame.
        Physics.gravity = new Vector3(0, -4, 0);

        // The flag is static, so all instances of this script read the same value.
        saltaAlfa = APC.saltamosTodos;

        if (saltaAlfa && !saltando)
        {
            // On the first frame the flag is set, this plays the jump trigger, records the
            // player's starting height and clears the per-jump values so an earlier jump leaves no
            // offset.
            anim.SetTrigger("jump");

            saltando = true;
            saltoBaseAlfa = loboAlfaPos.y;

            saltoAux = 0;
            saltoAlfa = 0;
            incrementoSalto = 0;
        }

        if (saltando)
        {
            // Gravity is enabled so that, once the player stops rising, physics brings the
            // companion down.
            cuerpoLobo.useGravity = true;
            // Example: with base 0, and the player at y 0.5 last frame and 0.8 now, saltoAlfa is
            // 0.8, incrementoSalto is 0.3 and the boost is 0.51 above the companion's current
            // height. Because y starts from the companion's own y each frame, these boosts
            // accumulate.
            saltoAlfa = loboAlfaPos.y - saltoBaseAlfa;
            incrementoSalto = saltoAlfa - saltoAux;
            saltoAux = saltoAlfa;

            // Falling or level frames add nothing; the descent comes from gravity acting on the
            // Rigidbody between frames.
            if (incrementoSalto > 0)
            {
                loboAlfaPosAllieUno.y += (incrementoSalto*1.7f);
            }
            else
            {
            }
        }

        // Falling edge of the flag: this ends the jump and plays the landing trigger, and a new
        // jump can start the next time the flag becomes true.
        if (!saltaAlfa && saltando)
        {
            cuerpoLobo.useGravity = true;
            saltando = false;
            anim.SetTrigger("tocaSuelo");
        }

        // Setting the transform directly overrides any horizontal movement physics applied since
        // the last frame.
        transform.position = loboAlfaPosAllieUno;
        transform.rotation = LARotation;

        // The fall-out check runs after the move, on the height just written. Deactivation stops
        // further Updates until the object is reactivated.
        if (transform.position.y < -5)
        {
            PowerBar.alliesVivos--;
            allieOut = true;
            gameObject.SetActive(false);
        }

        
    }

    /// <summary>
    /// The checks are independent ifs, so one contact can match several of them: a Coins tag runs
    /// both the score branch and the FX branch. Tags are checked first, and animals are then
    /// matched by exact object name.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "BoostCarne")
        {
            // Sets the player's Boosteando flag, which the animal branches below read to double
            // their points.
            LoboAlfa.GetComponent<APC>().Boosteando = true;
            anim.SetTrigger("comer");
            anim.Play("comiendo");

            // Heals 1000 plus the player's scoreBoost, where the pizza heals 200 plus scoreBoost.
            LoboAlfa.GetComponent<HungryBar>().HealPower(1000 + LoboAlfa.GetComponent<APC>().scoreBoost);
            Destroy(other.gameObject);
        }

        if (other.gameObject.tag == "BoostPizza")
        {
            print("Como piza");
            LoboAlfa.GetComponent<APC>().BoosteandoPizza = true;
            // Halves the player's hunger speed once while the pizza boost lasts: 8 becomes 4.
            if (!LoboAlfa.GetComponent<APC>().hungryVel)
                LoboAlfa.GetComponent<HungryBar>().hungerSpeed = LoboAlfa.GetComponent<HungryBar>().hungerSpeed / 2;
            // Set after the halving, so later pizzas still heal but do not halve the speed again
            // while the flag stays true.
            LoboAlfa.GetComponent<APC>().hungryVel = true;
            anim.SetTrigger("comer");
            anim.Play("comiendo");

            LoboAlfa.GetComponent<HungryBar>().HealPower(200 + LoboAlfa.GetComponent<APC>().scoreBoost);
            Destroy(other.gameObject);
        }

        // Turns on the coin magnet state and its particle object on the player, with no heal or
        // eating animation.
        if (other.gameObject.tag == "Magnet")
        {
            LoboAlfa.GetComponent<APC>().Boosteando = true;
            LoboAlfa.GetComponent<APC>().coinMag = true;
            LoboAlfa.GetComponent<APC>().imanParticulas.SetActive(true);
            Destroy(other.gameObject);
        }

        if (other.gameObject.tag == "Comida")
        {
            // Plain food only plays the eating sound and animation; it adds no score or healing.
            SoundManager.instance.RandomizeSfx2(sonidoComer);
            anim.SetTrigger("comer");
            anim.Play("comiendo");
            Destroy(other.gameObject);
        }


        // Coins
        if (other.gameObject.tag == "Coins")
        {
            // A coin is worth 10 plus scoreBoost, added both to the GameManager score and to the
            // player's coinsRound; big coins use 25. GameManager is looked up by name on each
            // access.
            GameObject.Find("GameManager").GetComponent<GameManager>().score += 10 + LoboAlfa.GetComponent<APC>().scoreBoost;
            GameObject.Find("GameManager").GetComponent<GameManager>().Coins();

            LoboAlfa.GetComponent<APC>().coinsRound = LoboAlfa.GetComponent<APC>().coinsRound + (10 + LoboAlfa.GetComponent<APC>().scoreBoost);
            Destroy(other.gameObject);
        }

        // Bigcoins
        if (other.gameObject.tag == "CoinsBig")
        {
            GameObject.Find("GameManager").GetComponent<GameManager>().score += 25 + LoboAlfa.GetComponent<APC>().scoreBoost;
            GameObject.Find("GameManager").GetComponent<GameManager>().CoinsBig();

            LoboAlfa.GetComponent<APC>().coinsRound = LoboAlfa.GetComponent<APC>().coinsRound + (25 + LoboAlfa.GetComponent<APC>().scoreBoost);
            Destroy(other.gameObject);
        }

        // Coin FX
        if (other.gameObject.tag == "Coins" && CoinFXClone == null)
        {
            // Spawned 1.3 units up and 1 unit along world z, then destroyed after 1.1 s, after
            // which the next coin may spawn another.
            CoinFXClone = Instantiate(CoinFX, transform.position + new Vector3(0.0f, 1.3f, 1.0f), transform.rotation);
            Destroy(CoinFXClone, 1.1f);
        }


        // Gems
        if (other.gameObject.tag == "Gems")
        {
            GameObject.Find("GameManager").GetComponent<GameManager>().score += 50 + LoboAlfa.GetComponent<APC>().scoreBoost;
            GameObject.Find("GameManager").GetComponent<GameManager>().Gems();

            // gemsRound counts one per gem, while the score gains 50 plus scoreBoost.
            LoboAlfa.GetComponent<APC>().gemsRound = LoboAlfa.GetComponent<APC>().gemsRound + 1f;
            Destroy(other.gameObject);
        }

        // Gem FX
        if (other.gameObject.tag == "Gems" && GemFXClone == null)
        {
            GemFXClone = Instantiate(GemFX, transform.position + new Vector3(0.0f, 1.3f, 0f), transform.rotation);
            Destroy(GemFXClone, 1.1f);
        }

        // Caja
        if (other.gameObject.tag == "GiftBox")
        {
            // Gift boxes only increment a counter on the GameManager singleton.
            GameManager.Instance.numGiftBox++;
            Destroy(other.gameObject);
        }



        // Animales Blancos
        if (other.gameObject.name == "cerdo_pastando" || other.gameObject.name == "oveja_pastando")
        {
            // Boosteando doubles the base points. Example: with scoreBoost 5, a boosted pig sets
            // puntuacionAnimal to 80, adds 85 to the score and shows 80 on screen, since the
            // floating text leaves out scoreBoost.
            if(LoboAlfa.GetComponent<APC>().Boosteando == true)
            {
                LoboAlfa.GetComponent<APC>().puntuacionAnimal = 80;
            }
            else
            {
                LoboAlfa.GetComponent<APC>().puntuacionAnimal = 40;
            }

            GameObject.Find("GameManager").GetComponent<GameManager>().score += LoboAlfa.GetComponent<APC>().puntuacionAnimal + LoboAlfa.GetComponent<APC>().scoreBoost;
            MonoSingleton<FloatingTextManager>.Instance.Show("" + LoboAlfa.GetComponent<APC>().puntuacionAnimal, 55, new Vector3(Screen.width / 2f, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
            // Heals go to the object named Player, found by name rather than through LoboAlfa;
            // every animal branch adds scoreBoost to both amounts.
            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(50 + LoboAlfa.GetComponent<APC>().scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(200 + LoboAlfa.GetComponent<APC>().scoreBoost);
        }
        else if (other.gameObject.name == "gallina_pastando" || other.gameObject.name == "rabbit_walk")
        {
            if (LoboAlfa.GetComponent<APC>().Boosteando == true)
            {
                LoboAlfa.GetComponent<APC>().puntuacionAnimal = 60;
            }
            else
            {
                LoboAlfa.GetComponent<APC>().puntuacionAnimal = 30;
            }

            GameObject.Find("GameManager").GetComponent<GameManager>().score += LoboAlfa.GetComponent<APC>().puntuacionAnimal + LoboAlfa.GetComponent<APC>().scoreBoost;
            MonoSingleton<FloatingTextManager>.Instance.Show("" + LoboAlfa.GetComponent<APC>().puntuacionAnimal, 55, new Vector3(Screen.width / 2f, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(50 + LoboAlfa.GetComponent<APC>().scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(100 + LoboAlfa.GetComponent<APC>().scoreBoost);
        }
        else if (other.gameObject.name == "cabra_montesa")
        {
            if (LoboAlfa.GetComponent<APC>().Boosteando == true)
            {
                LoboAlfa.GetComponent<APC>().puntuacionAnimal = 120;
            }
            else
            {
                LoboAlfa.GetComponent<APC>().puntuacionAnimal = 60;
            }

            GameObject.Find("GameManager").GetComponent<GameManager>().score += LoboAlfa.GetComponent<APC>().puntuacionAnimal + LoboAlfa.GetComponent<APC>().scoreBoost;
            MonoSingleton<FloatingTextManager>.Instance.Show("" + LoboAlfa.GetComponent<APC>().puntuacionAnimal, 55, new Vector3(Screen.width / 2f, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(100 + LoboAlfa.GetComponent<APC>().scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(250 + LoboAlfa.GetComponent<APC>().scoreBoost);
        }
        else if (other.gameObject.name == "vaca_run")
        {
            if (LoboAlfa.GetComponent<APC>().Boosteando == true)
            {
                LoboAlfa.GetComponent<APC>().puntuacionAnimal = 40;
            }
            else
            {
                LoboAlfa.GetComponent<APC>().puntuacionAnimal = 20;
            }

            GameObject.Find("GameManager").GetComponent<GameManager>().score += LoboAlfa.GetComponent<APC>().puntuacionAnimal + LoboAlfa.GetComponent<APC>().scoreBoost;
            MonoSingleton<FloatingTextManager>.Instance.Show("" + LoboAlfa.GetComponent<APC>().puntuacionAnimal, 55, new Vector3(Screen.width / 2f, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(50 + LoboAlfa.GetComponent<APC>().scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(300 + LoboAlfa.GetComponent<APC>().scoreBoost);
        }
        else if (other.gameObject.name == "pato_relax")
        {
            if (LoboAlfa.GetComponent<APC>().Boosteando == true)
            {
                // Ducks write puntuacionAnimalPato instead of puntuacionAnimal, leaving the shared
                // animal score field unchanged.
                LoboAlfa.GetComponent<APC>().puntuacionAnimalPato = 150;
            }
            else
            {
                LoboAlfa.GetComponent<APC>().puntuacionAnimalPato = 75;
            }

            GameObject.Find("GameManager").GetComponent<GameManager>().score += LoboAlfa.GetComponent<APC>().puntuacionAnimalPato + LoboAlfa.GetComponent<APC>().scoreBoost;
            MonoSingleton<FloatingTextManager>.Instance.Show("" + LoboAlfa.GetComponent<APC>().puntuacionAnimalPato, 55, new Vector3(Screen.width / 2f, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(120 + LoboAlfa.GetComponent<APC>().scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(100 + LoboAlfa.GetComponent<APC>().scoreBoost);
        }
        else if (other.gameObject.name == "ciervo_walk" || other.gameObject.name == "ciervo_idle")
        {
            if (LoboAlfa.GetComponent<APC>().Boosteando == true)
            {
                LoboAlfa.GetComponent<APC>().puntuacionAnimal = 250;
            }
            else
            {
                LoboAlfa.GetComponent<APC>().puntuacionAnimal = 125;
            }

            GameObject.Find("GameManager").GetComponent<GameManager>().score += LoboAlfa.GetComponent<APC>().puntuacionAnimal + LoboAlfa.GetComponent<APC>().scoreBoost;
            MonoSingleton<FloatingTextManager>.Instance.Show("" + LoboAlfa.GetComponent<APC>().puntuacionAnimal, 55, new Vector3(Screen.width / 2f, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(225 + LoboAlfa.GetComponent<APC>().scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(350 + LoboAlfa.GetComponent<APC>().scoreBoost);
        }
        else if (other.gameObject.name == "rata_anim")
        {
            if (LoboAlfa.GetComponent<APC>().Boosteando == true)
            {
                LoboAlfa.GetComponent<APC>().puntuacionAnimal = 50;
            }
            else
            {
                LoboAlfa.GetComponent<APC>().puntuacionAnimal = 25;
            }

            GameObject.Find("GameManager").GetComponent<GameManager>().score += LoboAlfa.GetComponent<APC>().puntuacionAnimal + LoboAlfa.GetComponent<APC>().scoreBoost;
            MonoSingleton<FloatingTextManager>.Instance.Show("" + LoboAlfa.GetComponent<APC>().puntuacionAnimal, 55, new Vector3(Screen.width / 2f, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(50 + LoboAlfa.GetComponent<APC>().scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(100 + LoboAlfa.GetComponent<APC>().scoreBoost);
        }

        // Animales Dorados
        if (other.gameObject.name == "cerdo_dorado" || other.gameObject.name == "oveja_dorado")
        {
            if (LoboAlfa.GetComponent<APC>().Boosteando == true)
            {
                LoboAlfa.GetComponent<APC>().puntuacionAnimal = 160;
            }
            else
            {
                LoboAlfa.GetComponent<APC>().puntuacionAnimal = 80;
            }

            GameObject.Find("GameManager").GetComponent<GameManager>().score += LoboAlfa.GetComponent<APC>().puntuacionAnimal + LoboAlfa.GetComponent<APC>().scoreBoost;
            MonoSingleton<FloatingTextManager>.Instance.Show("" + LoboAlfa.GetComponent<APC>().puntuacionAnimal, 55, new Vector3(Screen.width / 2f, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(100 + LoboAlfa.GetComponent<APC>().scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(250 + LoboAlfa.GetComponent<APC>().scoreBoost);
        }
        else if (other.gameObject.name == "gallina_dorado" || other.gameObject.name == "rabbit_dorado")
        {
            if (LoboAlfa.GetComponent<APC>().Boosteando == true)
            {
                LoboAlfa.GetComponent<APC>().puntuacionAnimal = 120;
            }
            else
            {
                LoboAlfa.GetComponent<APC>().puntuacionAnimal = 60;
            }

            GameObject.Find("GameManager").GetComponent<GameManager>().score += LoboAlfa.GetComponent<APC>().puntuacionAnimal + LoboAlfa.GetComponent<APC>().scoreBoost;
            MonoSingleton<FloatingTextManager>.Instance.Show("" + LoboAlfa.GetComponent<APC>().puntuacionAnimal, 55, new Vector3(Screen.width / 2f, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(100 + LoboAlfa.GetComponent<APC>().scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(150 + LoboAlfa.GetComponent<APC>().scoreBoost);
        }
        else if (other.gameObject.name == "cabra_dorado")
        {
            if (LoboAlfa.GetComponent<APC>().Boosteando == true)
            {
                LoboAlfa.GetComponent<APC>().puntuacionAnimal = 240;
            }
            else
            {
                LoboAlfa.GetComponent<APC>().puntuacionAnimal = 120;
            }

            GameObject.Find("GameManager").GetComponent<GameManager>().score += LoboAlfa.GetComponent<APC>().puntuacionAnimal + LoboAlfa.GetComponent<APC>().scoreBoost;
            MonoSingleton<FloatingTextManager>.Instance.Show("" + LoboAlfa.GetComponent<APC>().puntuacionAnimal, 55, new Vector3(Screen.width / 2f, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(200 + LoboAlfa.GetComponent<APC>().scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(300 + LoboAlfa.GetComponent<APC>().scoreBoost);
        }
        else if (other.gameObject.name == "vaca_dorado")
        {
            if (LoboAlfa.GetComponent<APC>().Boosteando == true)
            {
                LoboAlfa.GetComponent<APC>().puntuacionAnimal = 80;
            }
            else
            {
                LoboAlfa.GetComponent<APC>().puntuacionAnimal = 40;
            }

            GameObject.Find("GameManager").GetComponent<GameManager>().score += LoboAlfa.GetComponent<APC>().puntuacionAnimal + LoboAlfa.GetComponent<APC>().scoreBoost;
            MonoSingleton<FloatingTextManager>.Instance.Show("" + LoboAlfa.GetComponent<APC>().puntuacionAnimal, 55, new Vector3(Screen.width / 2f, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(100 + LoboAlfa.GetComponent<APC>().scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(500 + LoboAlfa.GetComponent<APC>().scoreBoost);
        }
        else if (other.gameObject.name == "pato_dorado")
        {
            if (LoboAlfa.GetComponent<APC>().Boosteando == true)
            {
                LoboAlfa.GetComponent<APC>().puntuacionAnimalPato = 300;
            }
            else
            {
                LoboAlfa.GetComponent<APC>().puntuacionAnimalPato = 150;
            }

            GameObject.Find("GameManager").GetComponent<GameManager>().score += LoboAlfa.GetComponent<APC>().puntuacionAnimalPato + LoboAlfa.GetComponent<APC>().scoreBoost;
            MonoSingleton<FloatingTextManager>.Instance.Show("" + LoboAlfa.GetComponent<APC>().puntuacionAnimalPato, 55, new Vector3(Screen.width / 2f, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(240 + LoboAlfa.GetComponent<APC>().scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(150 + LoboAlfa.GetComponent<APC>().scoreBoost);
        }
        else if (other.gameObject.name == "ciervo_dorado")
        {
            if (LoboAlfa.GetComponent<APC>().Boosteando == true)
            {
                LoboAlfa.GetComponent<APC>().puntuacionAnimal = 500;
            }
            else
            {
                LoboAlfa.GetComponent<APC>().puntuacionAnimal = 250;
            }

            GameObject.Find("GameManager").GetComponent<GameManager>().score += LoboAlfa.GetComponent<APC>().puntuacionAnimal + LoboAlfa.GetComponent<APC>().scoreBoost;
            MonoSingleton<FloatingTextManager>.Instance.Show("" + LoboAlfa.GetComponent<APC>().puntuacionAnimal, 55, new Vector3(Screen.width / 2f, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(450 + LoboAlfa.GetComponent<APC>().scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(400 + LoboAlfa.GetComponent<APC>().scoreBoost);
        }

        // Choque de carnala
        if (other.gameObject.tag == "Enemies" || other.gameObject.tag == "PropEnemies")
        {
            // Only acts when no crash effect spawned by this companion still exists.
            if (choqueParticulasClone == null)
            {
                SoundManager.instance.RandomizeSfx2(desaparecer);
                choqueParticulasClone = Instantiate(choqueParticulas, transform.position + new Vector3(0.0f, 1.3f, 0f), transform.rotation);
                Destroy(choqueParticulasClone, 1.1f);
                // Removal order is: count the loss, mark the companion for respawn, then
                // deactivate it.
                PowerBar.alliesVivos--;
                allieOut = true;
                gameObject.SetActive(false);
            }
        }

        // Muerte sideral
        if (other.gameObject.tag == "MuerteSideral")
        {
            // Unlike an enemy hit, this path has no check on the effect clone, so it removes the
            // companion on every contact.
            SoundManager.instance.RandomizeSfx2(desaparecer);
            choqueParticulasClone = Instantiate(choqueParticulas, transform.position + new Vector3(0.0f, 1.3f, 0f), transform.rotation);
            Destroy(choqueParticulasClone, 1.1f);

            PowerBar.alliesVivos--;
            allieOut = true;
            gameObject.SetActive(false);

        }
    }

    /// <summary>
    /// Horizontal speed given to a knocked fence: a moveDirection of (0, 0, 1) gives a velocity of
    /// (0, 0, 20).
    /// </summary>
    public float pushPower = 20.0F;
    /// <summary>
    /// Unity calls this only when a CharacterController on this object hits a collider while moving
    /// through its Move methods.
    /// </summary>
    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        if (hit.gameObject.tag == "vallaNormal" && estrellasParticulasClone == null)
        {
            estrellasParticulasClone = Instantiate(estrellasParticulas, transform.position + new Vector3(0.0f, 1.3f, 0f), transform.rotation);
            Destroy(estrellasParticulasClone, 1.1f);
        }

        if (hit.gameObject.tag == "vallaNormal")
        {
            // The scale animation plays before the Rigidbody checks, so it runs even when the
            // fence is not pushed.
            hit.gameObject.GetComponent<Animation>().Play("vallaEscala");

            Rigidbody body = hit.collider.attachedRigidbody;
            // A missing or kinematic body cannot take a velocity push.
            if (body == null || body.isKinematic)
            {
                return;
            }
            // A steep downward move means landing on top of the fence, which pushes nothing.
            if (hit.moveDirection.y < -0.3f)
            {
                return;
            }

            // The vertical part is dropped so the fence moves horizontally. Freeing all
            // constraints lets it rotate and slide, and it is destroyed one second later.
            Vector3 pushDir = new Vector3(hit.moveDirection.x, 0, hit.moveDirection.z);
            body.velocity = pushDir * pushPower;
            body.constraints = RigidbodyConstraints.None;
            Destroy(hit.gameObject, 1f);
        }
    }
}
