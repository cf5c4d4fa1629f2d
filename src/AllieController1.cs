/*
 * Drives a companion wolf that runs beside the Player-tagged leader. Each frame it copies the
 * leader's horizontal position and rotation, keeps its own height, and amplifies the leader's
 * upward jump motion by 1.7. Start, and the first Update after each activation, snap it to a fixed
 * offset above and beside the leader. Falling below y -5, touching an enemy or touching a
 * MuerteSideral object decrements PowerBar.alliesVivos and deactivates it. Its trigger contacts
 * credit pickups and prey to the leader: score goes to the GameManager, counters and boost flags
 * go to the leader's APC component, and healing goes to PowerBar and HungryBar.
 */
using UnityEngine;

public class AllieController1 : MonoBehaviour
{
    /// <summary>
    /// When true, the next Update re-places the ally beside the leader. It starts true, so the
    /// first frame snaps it. Every removal path sets it again before deactivating, so a reactivated
    /// ally starts from the leader rather than where it died.
    /// </summary>
    bool allieOut = true;

    /// <summary>
    /// Speed multiplier for fences knocked over in OnControllerColliderHit; with the default 20, a
    /// move direction of (0.6, 0, 0.8) gives a velocity of (12, 0, 16).
    /// </summary>
    public float pushPower = 20.0f;

    Vector3 alliePos;

    Vector3 loboAlfaPos;

    Quaternion LARotation;

    /// <summary>
    /// Target written to the transform each frame: the leader's x and z with fixed offsets, plus
    /// the ally's own y and any jump lift.
    /// </summary>
    Vector3 loboAlfaPosAllieUno;

    /// <summary>
    /// saltaAlfa is this frame's copy of the shared jump flag; saltando marks that this ally is
    /// inside a jump, so the jump trigger fires once per jump rather than on every frame the flag
    /// is set.
    /// </summary>
    bool saltaAlfa;
    bool saltando;

    /// <summary>
    /// Leader's y when the jump began, and the leader's current rise above it.
    /// </summary>
    float saltoBaseAlfa;
    float saltoAlfa;

    /// <summary>
    /// Per-frame change of that rise; saltoAux keeps last frame's rise so the change can be
    /// derived.
    /// </summary>
    float incrementoSalto;
    float saltoAux;

    Animator anim;

    private Rigidbody cuerpoLobo;

    /// <summary>
    /// Each clone field holds the last spawned effect. Destroy removes it 1.1 s later and a
    /// destroyed Unity object compares equal to null, so the null checks on these fields allow only
    /// one live effect of each kind.
    /// </summary>
    public GameObject choqueParticulas;
    public GameObject choqueParticulasClone;

    public GameObject estrellasParticulas;
    public GameObject estrellasParticulasClone;

    public GameObject CoinFX;
    public GameObject CoinFXClone;
    public GameObject GemFX;
    public GameObject GemFXClone;

    /// <summary>
    /// Leader found by the Player tag; boost flags, counters and pickup healing go through it,
    /// while prey healing goes through the object named Player.
    /// </summary>
    GameObject LoboAlfa;

    public AudioClip sonidoComer;
    public AudioClip desaparecer;

    /// <summary>
    /// Offsets are 1.5 along x, 3 up and -0.5 along z, so a leader at (0, 0, 10) puts the ally at
    /// (1.5, 3, 9.5). From here on only x and z are re-derived from the leader.
    /// </summary>
    void Start()    //Cacheo de la posición de la posición de lobo alfa
    {
        loboAlfaPos = GameObject.FindGameObjectWithTag("Player").transform.position;
        LARotation = GameObject.FindGameObjectWithTag("Player").transform.rotation;
        LoboAlfa = GameObject.FindGameObjectWithTag("Player");

        anim = GetComponent<Animator>();

        alliePos.x = loboAlfaPos.x + 1.5f;
        alliePos.y = loboAlfaPos.y + 3f;
        alliePos.z = loboAlfaPos.z - 0.5f;

        transform.position = alliePos;

        cuerpoLobo = GetComponent<Rigidbody>();
    }

    void Update()
    {
        // Reactivation snap: on the first frame this repeats Start's placement, and later it runs
        // only after a removal path has set allieOut and the object has been activated again.
        if (allieOut)
        {
            loboAlfaPos = GameObject.FindGameObjectWithTag("Player").transform.position;
            alliePos.x = loboAlfaPos.x + 1.5f;
            alliePos.y = loboAlfaPos.y + 3f;
            alliePos.z = loboAlfaPos.z - 0.5f;

            transform.position = alliePos;

            allieOut = false;
        }

        // Slows the base-layer "run" state to 0.9; nothing here sets the speed back, so it keeps
        // that value once the state is left.
        if (anim.GetCurrentAnimatorStateInfo(0).IsName("run"))
        {
            anim.speed = 0.9f;
        }

        // Horizontal position follows the leader exactly while y is the ally's current height, so
        // vertical motion comes only from physics and the jump lift below.
        alliePos = transform.position;

        loboAlfaPos = GameObject.FindGameObjectWithTag("Player").transform.position;

        loboAlfaPosAllieUno.x = loboAlfaPos.x + 1.5f;  //y que se vaya moviendo
        loboAlfaPosAllieUno.y = alliePos.y;
        loboAlfaPosAllieUno.z = loboAlfaPos.z - 0.5f;

        LARotation = GameObject.FindGameObjectWithTag("Player").transform.rotation;

        // Physics.gravity is global, so this sets gravity to -4 on y for every Rigidbody in the
        // scene, every frame.
        Physics.gravity = new Vector3(0f, -4f, 0f);

        // Static flag shared through the APC type; its rising and falling edges start and end this
        // ally's jump.
        saltaAlfa = APC.saltamosTodos;

        // Rising edge: fires the jump animation once, records the leader's base height and clears
        // the accumulators so the first lift frame measures from zero.
        if (saltaAlfa && !saltando)
        {
            anim.SetTrigger("jump");

            saltando = true;
            saltoBaseAlfa = loboAlfaPos.y;
            saltoAux = 0;
            saltoAlfa = 0;
            incrementoSalto = 0;
        }

        if (saltando)
        {
            cuerpoLobo.useGravity = true;

            // Only upward frame-to-frame changes of the leader's height are added, scaled by 1.7.
            // With base 0 and the leader at 0.5 then 1.2, the increments are 0.5 and 0.7, so the
            // ally rises 0.85 then 1.19. While the leader descends the increments are negative,
            // nothing is added and the fall is left to the Rigidbody.
            saltoAlfa = loboAlfaPos.y - saltoBaseAlfa;

            incrementoSalto = saltoAlfa - saltoAux;
            saltoAux = saltoAlfa;

            if (incrementoSalto > 0f)
            {
                loboAlfaPosAllieUno.y += (incrementoSalto * 1.7f);
            }
        }

        // Falling edge: runs on the first frame the shared flag is false while still jumping,
        // after the lift block has already run for that frame. Clearing saltando lets the next
        // rising edge start a new jump.
        if (!saltaAlfa && saltando)//Tocar suelo
        {
            cuerpoLobo.useGravity = true;

            saltando = false; //usar q si no esta saltando no pueda volver a saltar

            anim.SetTrigger("tocaSuelo");
        }

        // Setting the transform directly overrides any horizontal movement the Rigidbody produced;
        // rotation matches the leader.
        transform.position = loboAlfaPosAllieUno;
        transform.rotation = LARotation;

        // Below y -5 the ally counts itself out of PowerBar.alliesVivos, flags re-placement and
        // deactivates, which also stops further Update calls.
        if (transform.position.y < -5f)
        {
            PowerBar.alliesVivos--;
            allieOut = true;
            gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Tag checks are separate ifs, not an else chain. Destroy takes effect at the end of the
    /// frame, so the later Coins and Gems blocks still see the tag and spawn their effects after
    /// the pickup is credited.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {


        // Sets the leader's boost flag and heals hunger by 1000 plus scoreBoost; with scoreBoost 5
        // that is 1005.
        if (other.gameObject.tag == "BoostCarne")
        {
            LoboAlfa.GetComponent<APC>().Boosteando = true;
            anim.SetTrigger("comer");
            anim.Play("comiendo");
            LoboAlfa.GetComponent<HungryBar>().HealPower(1000 + LoboAlfa.GetComponent<APC>().scoreBoost);
            Destroy(other.gameObject);
        }

        if (other.gameObject.tag == "BoostPizza")
        {
            print("Como piza");
            LoboAlfa.GetComponent<APC>().BoosteandoPizza = true;
            // Halves the hunger rate once while the pizza boost lasts; the leader's Update restores it.
            if (!LoboAlfa.GetComponent<APC>().hungryVel)
                LoboAlfa.GetComponent<HungryBar>().hungerSpeed = LoboAlfa.GetComponent<HungryBar>().hungerSpeed / 2;
            LoboAlfa.GetComponent<APC>().hungryVel = true;
            anim.SetTrigger("comer");
            anim.Play("comiendo");
            LoboAlfa.GetComponent<HungryBar>().HealPower(200 + LoboAlfa.GetComponent<APC>().scoreBoost);
            Destroy(other.gameObject);
        }

        // Sets the boost and coin-magnet flags on the leader's APC and shows its magnet particles;
        // no animation or sound plays here.
        if (other.gameObject.tag == "Magnet")
        {
            LoboAlfa.GetComponent<APC>().Boosteando = true;
            LoboAlfa.GetComponent<APC>().coinMag = true;
            LoboAlfa.GetComponent<APC>().imanParticulas.SetActive(true);
            Destroy(other.gameObject);
        }


        // Plays only the eating sound and animation; no score, counter or healing changes.
        if (other.gameObject.tag == "Comida")
        {
            SoundManager.instance.RandomizeSfx2(sonidoComer);
            anim.SetTrigger("comer");
            anim.Play("comiendo");
            Destroy(other.gameObject);
        }


        // Score and the leader's coinsRound both grow by 10 plus scoreBoost, so with scoreBoost 5
        // each gains 15.
        if (other.gameObject.tag == "Coins")
        {
            GameObject.Find("GameManager").GetComponent<GameManager>().score += 10 + LoboAlfa.GetComponent<APC>().scoreBoost;
            GameObject.Find("GameManager").GetComponent<GameManager>().Coins();
            LoboAlfa.GetComponent<APC>().coinsRound = LoboAlfa.GetComponent<APC>().coinsRound + 10 + LoboAlfa.GetComponent<APC>().scoreBoost;
            Destroy(other.gameObject);
        }

        // Same as small coins with 25; no effect is spawned for big coins.
        if (other.gameObject.tag == "CoinsBig")
        {
            GameObject.Find("GameManager").GetComponent<GameManager>().score += 25 + LoboAlfa.GetComponent<APC>().scoreBoost;
            GameObject.Find("GameManager").GetComponent<GameManager>().CoinsBig();
            LoboAlfa.GetComponent<APC>().coinsRound = LoboAlfa.GetComponent<APC>().coinsRound + 25 + LoboAlfa.GetComponent<APC>().scoreBoost;
            Destroy(other.gameObject);
        }

        if (other.gameObject.tag == "Coins")
        {
            // The offset is added in world space, 1.3 up and 1 along world z. It is spawned only
            // when no earlier coin effect is still alive.
            if (CoinFXClone == null)
            {
                CoinFXClone = Instantiate(CoinFX, transform.position + new Vector3(0f, 1.3f, 1f), transform.rotation);
                Destroy(CoinFXClone, 1.1f);
            }
        }

        // Score gains 50 plus scoreBoost, but gemsRound counts gems one at a time, ignoring
        // scoreBoost.
        if (other.gameObject.tag == "Gems")
        {
            GameObject.Find("GameManager").GetComponent<GameManager>().score += 50 + LoboAlfa.GetComponent<APC>().scoreBoost;
            GameObject.Find("GameManager").GetComponent<GameManager>().Gems();
            LoboAlfa.GetComponent<APC>().gemsRound = LoboAlfa.GetComponent<APC>().gemsRound + 1;
            Destroy(other.gameObject);
        }

        if (other.gameObject.tag == "Gems")
        {
            if (GemFXClone == null)
            {
                GemFXClone = Instantiate(GemFX, transform.position + new Vector3(0f, 1.3f, 0f), transform.rotation);
                Destroy(GemFXClone, 1.1f);
            }
        }

        // Reaches the manager through GameManager.Instance, whereas the other pickups look it up
        // by the name "GameManager".
        if (other.gameObject.tag == "GiftBox")
        {
            GameManager.Instance.numGiftBox++;
            Destroy(other.gameObject);
        }

        //animales

        if (other.gameObject.name == "cerdo_pastando" || other.gameObject.name == "oveja_pastando")
        {
            // Prey is matched by exact object name, not tag, so an instance whose name differs
            // (for example with a "(Clone)" suffix) matches no branch. Points double under boost,
            // 40 becoming 80. Score gains the points plus scoreBoost, but the floating text shows
            // the points alone: boosted with scoreBoost 5 adds 85 and shows "80". The prey is not
            // destroyed here.
            if (LoboAlfa.GetComponent<APC>().Boosteando == true)
            {
                LoboAlfa.GetComponent<APC>().puntuacionAnimal = 80;
            }
            else
            {
                LoboAlfa.GetComponent<APC>().puntuacionAnimal = 40;
            }
            GameObject.Find("GameManager").GetComponent<GameManager>().score += LoboAlfa.GetComponent<APC>().puntuacionAnimal + LoboAlfa.GetComponent<APC>().scoreBoost;

            // Screen point at the horizontal centre and one 3.5th of the screen height; on
            // 1920x1080 that is (960, about 308.6).
            FloatingTextManager.Instance.Show("" + LoboAlfa.GetComponent<APC>().puntuacionAnimal, 55, new Vector3(Screen.width / 2f, Screen.height / 3.5f, 0f), Vector3.up, 0.7f);

            // Heals through the object named "Player" rather than LoboAlfa; each prey branch uses
            // its own power and hunger amounts, each plus scoreBoost.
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

            FloatingTextManager.Instance.Show("" + LoboAlfa.GetComponent<APC>().puntuacionAnimal, 55, new Vector3(Screen.width / 2f, Screen.height / 3.5f, 0f), Vector3.up, 0.7f);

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

            FloatingTextManager.Instance.Show("" + LoboAlfa.GetComponent<APC>().puntuacionAnimal, 55, new Vector3(Screen.width / 2f, Screen.height / 3.5f, 0f), Vector3.up, 0.7f);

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

            FloatingTextManager.Instance.Show("" + LoboAlfa.GetComponent<APC>().puntuacionAnimal, 55, new Vector3(Screen.width / 2f, Screen.height / 3.5f, 0f), Vector3.up, 0.7f);

            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(50 + LoboAlfa.GetComponent<APC>().scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(300 + LoboAlfa.GetComponent<APC>().scoreBoost);
        }
        else if (other.gameObject.name == "pato_relax")
        {
            // Ducks write puntuacionAnimalPato instead of puntuacionAnimal, so puntuacionAnimal
            // keeps the last non-duck value.
            if (LoboAlfa.GetComponent<APC>().Boosteando == true)
            {
                LoboAlfa.GetComponent<APC>().puntuacionAnimalPato = 150;
            }
            else
            {
                LoboAlfa.GetComponent<APC>().puntuacionAnimalPato = 75;
            }
            GameObject.Find("GameManager").GetComponent<GameManager>().score += LoboAlfa.GetComponent<APC>().puntuacionAnimalPato + LoboAlfa.GetComponent<APC>().scoreBoost;
            FloatingTextManager.Instance.Show("" + LoboAlfa.GetComponent<APC>().puntuacionAnimalPato, 55, new Vector3(Screen.width / 2f, Screen.height / 3.5f, 0f), Vector3.up, 0.7f);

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

            FloatingTextManager.Instance.Show("" + LoboAlfa.GetComponent<APC>().puntuacionAnimal, 55, new Vector3(Screen.width / 2f, Screen.height / 3.5f, 0f), Vector3.up, 0.7f);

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

            FloatingTextManager.Instance.Show("" + LoboAlfa.GetComponent<APC>().puntuacionAnimal, 55, new Vector3(Screen.width / 2f, Screen.height / 3.5f, 0f), Vector3.up, 0.7f);

            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(50 + LoboAlfa.GetComponent<APC>().scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(100 + LoboAlfa.GetComponent<APC>().scoreBoost);
        }


        //animales dorados
        if (other.gameObject.name == "cerdo_dorado" || other.gameObject.name == "oveja_dorado")
        {
            // A separate if chain from the plain prey, but since all names differ at most one
            // branch runs in total. Each golden animal's points are twice those of its plain
            // counterpart.
            if (LoboAlfa.GetComponent<APC>().Boosteando == true)
            {
                LoboAlfa.GetComponent<APC>().puntuacionAnimal = 160;
            }
            else
            {
                LoboAlfa.GetComponent<APC>().puntuacionAnimal = 80;
            }
            GameObject.Find("GameManager").GetComponent<GameManager>().score += LoboAlfa.GetComponent<APC>().puntuacionAnimal + LoboAlfa.GetComponent<APC>().scoreBoost;

            FloatingTextManager.Instance.Show("" + LoboAlfa.GetComponent<APC>().puntuacionAnimal, 55, new Vector3(Screen.width / 2f, Screen.height / 3.5f, 0f), Vector3.up, 0.7f);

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

            FloatingTextManager.Instance.Show("" + LoboAlfa.GetComponent<APC>().puntuacionAnimal, 55, new Vector3(Screen.width / 2f, Screen.height / 3.5f, 0f), Vector3.up, 0.7f);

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

            FloatingTextManager.Instance.Show("" + LoboAlfa.GetComponent<APC>().puntuacionAnimal, 55, new Vector3(Screen.width / 2f, Screen.height / 3.5f, 0f), Vector3.up, 0.7f);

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

            FloatingTextManager.Instance.Show("" + LoboAlfa.GetComponent<APC>().puntuacionAnimal, 55, new Vector3(Screen.width / 2f, Screen.height / 3.5f, 0f), Vector3.up, 0.7f);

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
            FloatingTextManager.Instance.Show("" + LoboAlfa.GetComponent<APC>().puntuacionAnimalPato, 55, new Vector3(Screen.width / 2f, Screen.height / 3.5f, 0f), Vector3.up, 0.7f);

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

            FloatingTextManager.Instance.Show("" + LoboAlfa.GetComponent<APC>().puntuacionAnimal, 55, new Vector3(Screen.width / 2f, Screen.height / 3.5f, 0f), Vector3.up, 0.7f);

            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(450 + LoboAlfa.GetComponent<APC>().scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(400 + LoboAlfa.GetComponent<APC>().scoreBoost);
        }


        // Removal happens only when no earlier crash effect is alive. An enemy contact within 1.1
        // s of the last crash effect is ignored and the ally stays.
        if (other.gameObject.tag == "Enemies" || other.gameObject.tag == "PropEnemies")
        {
            if (choqueParticulasClone == null)
            {
                SoundManager.instance.RandomizeSfx2(desaparecer);

                choqueParticulasClone = Instantiate(choqueParticulas, transform.position + new Vector3(0f, 1.3f, 0f), transform.rotation);
                Destroy(choqueParticulasClone, 1.1f);
                PowerBar.alliesVivos--;
                allieOut = true;
                gameObject.SetActive(false);
            }
        }

        // This path removes the ally without the crash-effect check and overwrites the clone
        // field.
        if (other.gameObject.tag == "MuerteSideral")
        {

            SoundManager.instance.RandomizeSfx2(desaparecer);

            choqueParticulasClone = Instantiate(choqueParticulas, transform.position + new Vector3(0f, 1.3f, 0f), transform.rotation);
            Destroy(choqueParticulasClone, 1.1f);
            PowerBar.alliesVivos--;
            allieOut = true;
            gameObject.SetActive(false);

        }
    }

    /// <summary>
    /// Runs when a CharacterController on this object hits a collider while moving; the star effect
    /// spawns at most once per 1.1 s.
    /// </summary>
    void OnControllerColliderHit(ControllerColliderHit hit)
    {

        if (hit.gameObject.tag == "vallaNormal" && estrellasParticulasClone == null)
        {
            estrellasParticulasClone = Instantiate(estrellasParticulas, transform.position + new Vector3(0f, 1.3f, 0f), transform.rotation);
            Destroy(estrellasParticulasClone, 1.1f);
        }

        if (hit.gameObject.tag == "vallaNormal")
        {
            hit.gameObject.GetComponent<Animation>().Play("vallaEscala"); //animacion de la valla al chocar

            // Returning here skips the push and the Destroy, so a fence without a Rigidbody, or
            // with a kinematic one, only plays its animation and stays.
            var body = hit.collider.attachedRigidbody;

            if (body == null || body.isKinematic)
                return;

            // Hits while moving downward steeper than -0.3, such as landing on top, push nothing.
            if (hit.moveDirection.y < -0.3f)
                return;

            // The vertical component is dropped so the fence is shoved sideways along the ground.
            var pushDir = new Vector3(hit.moveDirection.x, 0, hit.moveDirection.z);

            body.velocity = pushDir * pushPower;
            // Freeing all constraints lets the pushed fence spin and tumble before it is removed
            // one second later.
            body.constraints = RigidbodyConstraints.None;


            Destroy(hit.gameObject, 1f); //para que desaparezcan y se queden en el fondo

        }
    }
}
