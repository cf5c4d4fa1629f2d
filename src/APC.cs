/*
 * Runs the player in an endless forward run and turns pickups and collisions into score, meters,
 * lives and saved totals. Start resets the run state and reads booster levels from MenuManager.
 * Each Update then handles pause, the boost timers, slow motion, a death wait and an intro delay
 * before building a movement vector from the joystick, jump input, gravity and a speed ramp, and
 * passing it to the CharacterController. OnTriggerEnter changes state shared with GameManager,
 * HungryBar, PowerBar and FloatingTextManager. When lives run out, IsDeath writes the run totals
 * to GameData and destroys the player.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class APC : MonoBehaviour {

    /// <summary>
    /// Static handle for this controller. Nothing in the project assigns it, so it stays null unless
    /// something else sets it.
    /// </summary>
    public static APC Instance
    {
        get;
        set;
    }

    // Get a handle for the controller, Initial forward direction is zero
    // Variables y getters y setters
    CharacterController controller;
    /// <summary>
    /// Rebuilt every Update from the forward speed, the joystick and verticalVelocity, then scaled
    /// by 0.01 and passed to controller.Move as a per-frame step; at speed 20 the player moves 0.2
    /// units forward each frame.
    /// </summary>
    Vector3 moveVector;
    
    public int vidas = 3;
    public float speed = 15f;
    public float maxSpeed = 20f;
    /// <summary>
    /// Seconds of accumulated `time` that the speed ramp in Update takes to ease speed from
    /// currentSpeed up to maxSpeed.
    /// </summary>
    public float accelerationTime = 120f;
    public Animator anim;
    /// <summary>
    /// One-shot flags, so each runMultiplier raise is sent to the Animator only once per run.
    /// </summary>
    private bool changeVelAnim;
    private bool changeVelAnim2;

    /// <summary>
    /// Set while slow motion is on, so the speed ramp stops changing speed during that time.
    /// </summary>
    private bool noAumentoSpeed;

    public bool Boosteando;
    /// <summary>
    /// Seconds since Boosteando turned on; Update clears the boost once this passes 15.
    /// </summary>
    private float tiempoBoost;

    public bool coinMag;

    public bool BoosteandoPizza;
    private float tiempoBoostPizza;
    public GameObject tortu;

    public bool hungryVel;

    /// <summary>
    /// Multipliers derived in Start from MenuManager booster levels; 1 means no booster.
    /// </summary>
    public float speedBoost = 1f;
    public float jumpBoost = 1f;

    bool invincible = false;
    float invincibleTime = 0f;

    public float horizontalSpeed = 5f;

    public bool IsSlowMotion;
    public bool normalMotion;

    /// <summary>
    /// Fraction of the way the facing direction turns toward the horizontal velocity each frame.
    /// </summary>
    const float turnSpeed = 0.05f;
    /// <summary>
    /// Starting value of the speed ramp; the slow-motion branches in Update also scale it.
    /// </summary>
    public float currentSpeed;
    /// <summary>
    /// Ramp clock that Update advances only while the ramp runs; time/accelerationTime is the ramp
    /// progress.
    /// </summary>
    public float time;

    public int scoreBoost;

    public float verticalVelocity;
    /// <summary>
    /// Subtracted from verticalVelocity per second while airborne.
    /// </summary>
    private float gravity = 29;

    // Knockdown effect
    float deathTime;
    float deathDuration = 2.0f;
    public GameObject deathExplosion;
    Vector3 moveDirection = Vector3.zero;
    /// <summary>
    /// Counts airborne frames; landing sets it to 21 and a jump sets it to 0. Jump input is
    /// accepted from the keyboard only above 15 and from touch only above 20.
    /// </summary>
    int jumpTimer = 25;

    Transform myTransform;
    bool saltoActivado = false;

    public float coinsRound;
    public float gemsRound;

    public bool dead;

    int challenge;
    int gallinas;

    /// <summary>
    /// True from a jump (or the end of the intro) until the next grounded frame, which fires
    /// "tocaSuelo" and clears it.
    /// </summary>
    bool enElAire = false;

    /// <summary>
    /// True from Start until Update finishes the intro, so the intro-end step runs exactly once.
    /// </summary>
    bool aullando = false;
    float animationDuration = 3.0f;
    float tiempoIntro = 0.0f;

    public GameObject humoPersonaje;
    public GameObject imanParticulas;
    public GameObject choqueParticulas;
    public GameObject choqueParticulasClone;

    public GameObject CoinFX;
    public GameObject CoinFXClone;

    public GameObject GemFX;
    public GameObject GemFXClone;

    /// <summary>
    /// Mobile controls
    /// </summary>
    public Joystick moveJoystick;
    public Rigidbody rb;
    public float contDesScript;

    public AudioClip sonidoSaltar;
    public AudioClip sonidoComer;
    public AudioClip sonidoChoque;
    public AudioClip sonidoAullido;
    public int puntuacionAnimal;
    public int puntuacionAnimalPato;
    public int numAnimalesComidos;
    /// <summary>
    /// Static, so it is shared with other classes and instances: true from a jump until the next
    /// landing.
    /// </summary>
    public static bool saltamosTodos = false;
    /// <summary>
    /// 0 while GameManager reports a pause and 1 otherwise; it multiplies every movement term so
    /// the player stands still while paused.
    /// </summary>
    int pauseSpeed = 1;

    /// <summary>
    /// Downward component added to moveDirection on the ground.
    /// </summary>
    public float antiBumpFactor = .75f;
    /// <summary>
    /// Horizontal speed given to a fence's rigidbody when the player runs into it.
    /// </summary>
    public float pushPower = 20.0f;

    // Starting each time
    void Start()
    {
        // Puts every per-run flag, timer and counter back to its starting value; aullando starts
        // true so Update plays the intro first.
        changeVelAnim = false;
        changeVelAnim2 = false;
        coinMag = false;
        noAumentoSpeed = false;
        hungryVel = false;
        invincibleTime = 0f;
        IsSlowMotion = false;
        normalMotion = false;
        vidas = 3;
        enElAire = false;
        aullando = true;
        tiempoIntro = 0.0f;
        coinsRound = 0;
        gemsRound = 0;

        controller = GetComponent<CharacterController>();
        anim = GetComponent<Animator>();
        myTransform = this.transform;

        /// <summary>
        /// BOOSTERS
        /// </summary>
        speedBoost = MenuManager.speedBoostData / 5f + 1;
        jumpBoost = MenuManager.jumpBoostData / 5f + 1;
        // Flat bonus added to every animal score and meter heal, for example a level of 2 gives
        // 10.
        scoreBoost = MenuManager.scoreBoostData * 5;

        humoPersonaje.SetActive(false);
        imanParticulas.SetActive(false);

        rb = GetComponent<Rigidbody>();
        contDesScript = 0;

        time = 0;
        currentSpeed = speed;

        // The howl plays while Update waits out the intro.
        SoundManager.instance.RandomizeSfx2(sonidoAullido);

        tiempoBoost = 0;

        tiempoBoostPizza = 0;
        tortu.SetActive(false);
    }

    // Update is called once per freame
    void Update()
    {
        // Recomputed every frame so pausing and resuming take effect immediately.
        if (GameManager.isPaused)
        {
            pauseSpeed = 0;
        }
        else
        {
            pauseSpeed = 1;
        }

        /// <summary>
        /// Andar rapido
        /// </summary>
        if (speed > 35f && !changeVelAnim)
        {
            // The 35 test comes first, so the first frame above 35 sets 1.1. Only a later frame,
            // with changeVelAnim already set, can reach the 1.2 branch above 45.
            anim.SetFloat("runMultiplier", 1.1f);
            changeVelAnim = true;
        } else if (speed > 45f && !changeVelAnim2)
        {
            anim.SetFloat("runMultiplier", 1.2f);
            changeVelAnim2 = true;
        }

        ////////////booster////////////

        /// <summary>
        /// Magneto y coger iman y comer cosas.
        /// </summary>
        if (Boosteando)
        {
            // Picking up another meat or magnet while the boost runs does not reset this timer, so
            // the boost still ends 15 s after it began.
            tiempoBoost += Time.deltaTime;
            // floatingtextmanager
            if (tiempoBoost > 15) //tiempoboost limit
            {
                Boosteando = false;
                coinMag = false;
                imanParticulas.SetActive(false);
                tiempoBoost = 0;
            }
        }
        else 
        {
            tiempoBoost = 0;
        }
        
        
        // Same 15-second timer for the pizza boost; the tortu object stays visible while the boost
        // is on.
        if (BoosteandoPizza)
        {
            tiempoBoostPizza += Time.deltaTime;
            tortu.SetActive(true);
            // floatingtextmanager
            if (tiempoBoostPizza > 15) //tiempoboost limit
            {
                BoosteandoPizza = false;
                tiempoBoostPizza = 0;
                tortu.SetActive(false);
            }
        }
        else
        {
            tiempoBoostPizza = 0;
            // Runs on the first frame after the pizza boost ends. The flag makes sure the hunger
            // speed is doubled back only once.
            if (hungryVel)
            {
                hungryVel = false;
                GetComponent<HungryBar>().hungerSpeed = GetComponent<HungryBar>().hungerSpeed * 2;
            }
        }

        ///////////////invincible////////////////
        if (invincible && invincibleTime > 3.0f)
        {
            // Invincibility ends when invincibleTime passes 3, and the counter starts again from
            // zero.
            ResetInvulnerability();
            invincibleTime = 0f;
        }

        //////////SlowMotion///////////
        if (GameManager.Instance.preDeathMenuActivado && IsSlowMotion)
        {
            // Entering slow motion halves the time scale and keeps the physics step in proportion
            // (0.02 * 0.5 = 0.01). It also halves speed, speedBoost, currentSpeed and
            // horizontalSpeed, so the run is slower both in time and in distance. The flag is
            // cleared so this happens once.
            Time.timeScale = 0.5f;
            Time.fixedDeltaTime = 0.02f * Time.timeScale;
            speed /= 2;
            speedBoost *= Time.timeScale;
            currentSpeed *= Time.timeScale;
            horizontalSpeed *= Time.timeScale;
            IsSlowMotion = false;
            noAumentoSpeed = true;
        } else if (!IsSlowMotion && normalMotion)
        {
            // Reverses the slow-motion step: time scale back to 1 and each halved value doubled,
            // for example speed 10 back to 20.
            Time.timeScale = 1.0f;
            speed *= 2;
            speedBoost *= 2;
            currentSpeed *= 2;
            horizontalSpeed *= 2;
            normalMotion = false;
            noAumentoSpeed = false;
            // Clears invincibility on the object named "Player" as slow motion ends, so the next
            // enemy hit counts again.
            GameObject.Find("Player").GetComponent<APC>().invincible = false;
        }
        ////////////////////////////////////////

        /// JOYSTICK MOBILE
        float MoveX = moveJoystick.InputDirection.x;

        // With both axes nonzero, diagonalFactor 0.7071 (about 1/√2) scales each component so a
        // full diagonal input has length about 1.
        float y = Input.GetAxis("Vertical"); // Get raw axis Value from input device to control character
                                             // Input.GetAxisRaw equivalent to GetAxis for Horizontal & Vertical axis
        float diagonalFactor = MoveX != 0 && y != 0 ? 0.7071f : 1;


        // Once deathTime is set, movement stops and the scene reloads after deathDuration seconds;
        // the early return skips all the movement code below.
        if (deathTime != 0) // Check if the Player is dead
        {
            // Check if knockdown duration has passed
            if (Time.time - deathTime > deathDuration)
            {
                // reload the game scene
                SceneManager.LoadScene("Scene1");
            }
            return; // Return things cant do
        }


        /// <summary>
        /// BUCLE DE INTRO
        /// </summary>
        if (tiempoIntro < animationDuration)
        {
            // Update returns here every frame until animationDuration (3 s) of intro time has
            // passed, so no movement or input happens during the intro.
            tiempoIntro+=Time.deltaTime;
            return;
        } else if(aullando)
        {
            // Ends the intro by putting the player in the air with an upward velocity of 6. The
            // next grounded frame then runs the normal landing path and sets jumpTimer to 21.
            anim.SetTrigger("finIntro");
            aullando = false;
            jumpTimer = 0;
            saltoActivado = false;
            enElAire = true;
            verticalVelocity = 6;
        }


        // Always move forward MOMENTO INICIO JUEGO
        moveVector = Vector3.forward;
        // Ready to take input for Jumping or taking key components

        if (Input.GetKeyDown(KeyCode.Space) && jumpTimer > 15)
        {
            // A press is only stored here; it is used on the next grounded frame, so a press late
            // in a jump is kept until landing.
            saltoActivado = true;
        }

        // Smoke is shown only while grounded, and the landing bookkeeping runs on the first
        // grounded frame after being airborne.
        if (controller.isGrounded)
        {
            humoPersonaje.SetActive(true);

            /// comprobar las veces que he saltado seguidas.
            if (enElAire) { jumpTimer = 21; anim.SetTrigger("tocaSuelo"); enElAire = false; saltamosTodos = false; }

            // A small downward velocity keeps the controller pressed onto the ground so isGrounded
            // stays true between frames.
            verticalVelocity = -0.5f;
            if (saltoActivado)
            {
                // A stored jump input becomes a jump only here, on the ground. With pauseSpeed 0
                // the jump velocity is 0, so jumps do nothing while paused.
                saltamosTodos = true;
                jumpTimer = 0;
                saltoActivado = false;
                enElAire = true;
                anim.SetTrigger("jump");
                verticalVelocity = 16 * pauseSpeed;
                SoundManager.instance.RandomizeSfx2(sonidoSaltar);
            }

            // Combines the joystick, the vertical axis and a downward antiBumpFactor, then turns
            // the result into world space and scales it by speed.
            moveDirection = new Vector3(MoveX * diagonalFactor, -antiBumpFactor, y * diagonalFactor);
            moveDirection = myTransform.TransformDirection(moveDirection) * speed * pauseSpeed;
        }
        else
        {
            // Airborne: gravity lowers verticalVelocity by 29 per second and jumpTimer counts
            // frames toward the next allowed jump.
            verticalVelocity -= gravity * Time.deltaTime;
            jumpTimer++;
            humoPersonaje.SetActive(false);
        }

        // (speed * 1.7f) / speed works out to 1.7, for example with full joystick 1,
        // horizontalSpeed 5 and speedBoost 1.6: 1 * 5 * 1.7 * 1 * 1.6 = 13.6.
        moveVector.x = MoveX * horizontalSpeed * ((speed * 1.7f) / speed) * pauseSpeed * speedBoost;
        // jumpBoost scales both the rise and the fall, since it multiplies verticalVelocity in
        // both directions.
        moveVector.y = verticalVelocity * pauseSpeed * jumpBoost;

        // Increment the speed of the player

        if (speed <= maxSpeed && !noAumentoSpeed)
            {
                // SmoothStep eases from currentSpeed to maxSpeed as time/accelerationTime goes
                // from 0 to 1. For example 15 to 20 over 120 s gives 17.5 at 60 s and stays at 20
                // from 120 s on.
                speed = Mathf.SmoothStep(currentSpeed, maxSpeed, time/accelerationTime);
                time += Time.deltaTime; 
            }
        

        // VerticalVelocity + speed
        moveVector.z = speed * pauseSpeed;

        //move forward constantly, vertical velocity y with gravity

        // Is touching the screen, call a busty jump function (two moves)
        if (Input.touchCount > 0)
        {
            // A touch on the left half of the screen, or two or more fingers, stores a jump. The
            // grounded check that uses it has already run this frame, so the jump starts on the
            // next frame.
            if (Input.GetTouch(0).position.x < Screen.width / 2 && jumpTimer > 20)
            {
                saltoActivado = true;
            }
            if (Input.touchCount > 1 && jumpTimer > 20) // multiple fingers are down
            {
                saltoActivado = true;
            }
        }
        
        // Move the controller
        controller.Move(moveVector * 0.01f);

        // Rotate the player if it controller velocity
        Vector3 vel = controller.velocity;
        // Turns the facing 5% of the way each frame toward the horizontal part of the last move's
        // velocity; the vertical part is dropped so the player never tilts.
        if(vel!= Vector3.zero)
        {
            vel.y = 0;
            transform.forward = Vector3.Lerp(transform.forward, vel, turnSpeed);
        }
    }

    /// <summary>
    /// Each check below tests the tag or the exact GameObject name of the trigger. Pickups are
    /// destroyed after they apply their effect; animals add score and heal the PowerBar and
    /// HungryBar.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        /// BOOSTEO
        if (other.gameObject.tag == "BoostCarne")
        {
            // Meat starts the general boost, which doubles animal points, and heals hunger by
            // 1000.
            Boosteando = true;
            anim.SetTrigger("comer");
            anim.Play("comiendo");
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(1000);
            Destroy(other.gameObject);
        } 

        if (other.gameObject.tag == "BoostPizza")
        {
            BoosteandoPizza = true;
            // Halves the hunger drain once for the length of the pizza boost; a second pizza while
            // it lasts keeps it halved. Update doubles it back when the boost ends.
            if (!hungryVel)
                GetComponent<HungryBar>().hungerSpeed = GetComponent<HungryBar>().hungerSpeed / 2;
            hungryVel = true;
            print("vel hambre: " + GetComponent<HungryBar>().hungerSpeed);
            anim.SetTrigger("comer");
            anim.Play("comiendo");
            Destroy(other.gameObject);
        }
            
        if (other.gameObject.tag == "Magnet")
        {
            // The magnet uses the same Boosteando timer as meat, so it also doubles animal points;
            // coinMag and the particles end together when that timer expires.
            Boosteando = true;
            coinMag = true;
            imanParticulas.SetActive(true);
            Destroy(other.gameObject);
        }

        if (other.gameObject.tag == "GiftBox")
        {
            // Only counts the box on GameManager.
            GameManager.Instance.numGiftBox++;
            Destroy(other.gameObject);
        }
        /// END BOOSTEO

        if (other.gameObject.tag == "Comida")
        {
            SoundManager.instance.RandomizeSfx2(sonidoComer);
            // The eating animation matches whether the player is in the air.
            if (enElAire)
            {
                anim.SetTrigger("comerJump");
                anim.Play("comiendoJump");
            }
            else
            {
                anim.SetTrigger("comer");
                anim.Play("comiendo");
            }
            numAnimalesComidos++;
            Destroy(other.gameObject);
        }

        if (other.gameObject.tag == "Coins")
        {
            // Small coin: +15 score and +25 to the coins banked at death. Big coin: +50 score and
            // +75 banked.
            GameObject.Find("GameManager").GetComponent<GameManager>().score += 15;
            GameObject.Find("GameManager").GetComponent<GameManager>().Coins();
            coinsRound += 25;
            Destroy(other.gameObject);
        }

        if (other.gameObject.tag == "CoinsBig")
        {
            GameObject.Find("GameManager").GetComponent<GameManager>().score += 50;
            GameObject.Find("GameManager").GetComponent<GameManager>().CoinsBig();
            coinsRound += 75;
            Destroy(other.gameObject);
        }

        if (other.gameObject.tag == "Coins" || other.gameObject.tag == "CoinsBig")
        {
            // A new coin effect is spawned only after the previous one has been destroyed 1.1 s
            // later, so at most one plays at a time.
            if (CoinFXClone == null)
            {
                CoinFXClone = Instantiate(CoinFX, transform.position + new Vector3(0, 1.3f, 1), transform.rotation);
                Destroy(CoinFXClone, 1.1f);
            }
        }

        if (other.gameObject.tag == "Gems")
        {
            // Each gem adds 50 score and one gem to the run total banked in IsDeath.
            GameObject.Find("GameManager").GetComponent<GameManager>().score += 50;
            GameObject.Find("GameManager").GetComponent<GameManager>().Gems();

            // roundcoins++
            gemsRound++;
            Destroy(other.gameObject);
        }

        if (other.gameObject.tag == "Gems")
        {
            if (GemFXClone == null)
            {
                GemFXClone = Instantiate(GemFX, transform.position + new Vector3(0, 1.3f, 0), transform.rotation);
                // gemaActiva is cleared only when a new gem effect is spawned.
                GameObject.Find("GameManager").GetComponent<GameManager>().gemaActiva = false;
                Destroy(GemFXClone, 1.1f);
            }
        }

        // ANIMALS POINTS
        if (other.gameObject.name == "cerdo_pastando" || other.gameObject.name == "oveja_pastando")
        {
            // Animal points double under Boosteando. For example a pig with Boosteando and
            // scoreBoost 10 gives +90 score, shows 80, heals power by 60 and hunger by 210.
            if (Boosteando)
            {
                puntuacionAnimal = 80;
            }
            else
            {
                puntuacionAnimal = 40;
            }
            GameObject.Find("GameManager").GetComponent<GameManager>().score += puntuacionAnimal + scoreBoost;
            // The floating text shows only the base points, without scoreBoost.
            FloatingTextManager.Instance.Show(string.Empty + puntuacionAnimal, 55, new Vector3(Screen.width / 2f , Screen.height / 3.5f, 0), Vector3.up, 0.7f);
            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(50 + scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(200 + scoreBoost);
        } else
        if (other.gameObject.name == "gallina_pastando" || other.gameObject.name == "rabbit_walk")
        {
            if (Boosteando)
            {
                puntuacionAnimal = 60;
            }
            else
            {
                puntuacionAnimal = 30;
            }
            GameObject.Find("GameManager").GetComponent<GameManager>().score += puntuacionAnimal + scoreBoost;
            FloatingTextManager.Instance.Show(string.Empty + puntuacionAnimal, 55, new Vector3(Screen.width / 2f, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(50 + scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(100 + scoreBoost);
        } else
        if (other.gameObject.name == "cabra_montesa")
        {
            if (Boosteando)
            {
                puntuacionAnimal = 120;
            }
            else
            {
                puntuacionAnimal = 60;
            }
            GameObject.Find("GameManager").GetComponent<GameManager>().score += puntuacionAnimal + scoreBoost;
            FloatingTextManager.Instance.Show(string.Empty + puntuacionAnimal, 55, new Vector3(Screen.width / 2f, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(100 + scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(250 + scoreBoost);
        }
        else
        if (other.gameObject.name == "vaca_run")
        {
            if (Boosteando)
            {
                puntuacionAnimal = 40;
            }
            else
            {
                puntuacionAnimal = 20;
            }
            GameObject.Find("GameManager").GetComponent<GameManager>().score += puntuacionAnimal + scoreBoost;
            FloatingTextManager.Instance.Show(string.Empty + puntuacionAnimal, 55, new Vector3(Screen.width / 2f, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(50 + scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(300 + scoreBoost);
        }
        else
        if (other.gameObject.name == "pato_relax")
        {
            // The duck keeps its points in a separate field, but it is scored the same way as the
            // other animals.
            if (Boosteando)
            {
                puntuacionAnimalPato = 150;
            }
            else
            {
                puntuacionAnimalPato = 75;
            }
            GameObject.Find("GameManager").GetComponent<GameManager>().score += puntuacionAnimalPato + scoreBoost;
            FloatingTextManager.Instance.Show(string.Empty + puntuacionAnimalPato, 55, new Vector3(Screen.width / 2f, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(120 + scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(100 + scoreBoost);
        }
        else
        if (other.gameObject.name == "ciervo_walk" || other.gameObject.name == "ciervo_idle")
        {
            if (Boosteando)
            {
                puntuacionAnimal = 250;
            }
            else
            {
                puntuacionAnimal = 125;
            }
            GameObject.Find("GameManager").GetComponent<GameManager>().score += puntuacionAnimal + scoreBoost;
            FloatingTextManager.Instance.Show(string.Empty + puntuacionAnimal, 55, new Vector3(Screen.width / 2f, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(225 + scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(350 + scoreBoost);
        } else
        if (other.gameObject.name == "rata_anim")
        {
            if (Boosteando)
            {
                puntuacionAnimal = 50;
            }
            else
            {
                puntuacionAnimal = 25;
            }
            GameObject.Find("GameManager").GetComponent<GameManager>().score += puntuacionAnimal + scoreBoost;
            FloatingTextManager.Instance.Show(string.Empty + puntuacionAnimal, 55, new Vector3(Screen.width / 2f, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(50 + scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(100 + scoreBoost);
        } 

        /// <summary>
        /// GOLDENS
        /// </summary>
        if (other.gameObject.name == "cerdo_dorado" || other.gameObject.name == "oveja_dorado")
        {
            // Golden animals are scored like the normal ones, at double points, in a separate
            // chain. The names are all distinct, so any trigger matches at most one name.
            if (Boosteando)
            {
                puntuacionAnimal = 160;
            }
            else
            {
                puntuacionAnimal = 80;
            }
            GameObject.Find("GameManager").GetComponent<GameManager>().score += puntuacionAnimal + scoreBoost;
            FloatingTextManager.Instance.Show(string.Empty + puntuacionAnimal, 55, new Vector3(Screen.width / 2f, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(100 + scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(250 + scoreBoost);
        }
        else
        if (other.gameObject.name == "gallina_dorado" || other.gameObject.name == "rabbit_dorado")
        {
            if (Boosteando)
            {
                puntuacionAnimal = 120;
            }
            else
            {
                puntuacionAnimal = 60;
            }
            GameObject.Find("GameManager").GetComponent<GameManager>().score += puntuacionAnimal + scoreBoost;
            FloatingTextManager.Instance.Show(string.Empty + puntuacionAnimal, 55, new Vector3(Screen.width / 2f, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(100 + scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(150 + scoreBoost);
        }
        // Starts a new if chain, so cabra_dorado is tested even when an earlier golden name
        // matched; with distinct names this gives the same result as else-if.
        if (other.gameObject.name == "cabra_dorado")
        {
            if (Boosteando)
            {
                puntuacionAnimal = 240;
            }
            else
            {
                puntuacionAnimal = 120;
            }
            GameObject.Find("GameManager").GetComponent<GameManager>().score += puntuacionAnimal + scoreBoost;
            FloatingTextManager.Instance.Show(string.Empty + puntuacionAnimal, 55, new Vector3(Screen.width / 2f, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(200 + scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(300 + scoreBoost);
        }
        else
        if (other.gameObject.name == "vaca_dorado")
        {
            if (Boosteando)
            {
                puntuacionAnimal = 80;
            }
            else
            {
                puntuacionAnimal = 40;
            }
            GameObject.Find("GameManager").GetComponent<GameManager>().score += puntuacionAnimal + scoreBoost;
            FloatingTextManager.Instance.Show(string.Empty + puntuacionAnimal, 55, new Vector3(Screen.width / 2f, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(100 + scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(350 + scoreBoost);
        }
        else
        if (other.gameObject.name == "pato_dorado")
        {
            if (Boosteando)
            {
                puntuacionAnimalPato = 300;
            }
            else
            {
                puntuacionAnimalPato = 150;
            }
            GameObject.Find("GameManager").GetComponent<GameManager>().score += puntuacionAnimalPato + scoreBoost;
            FloatingTextManager.Instance.Show(string.Empty + puntuacionAnimalPato, 55, new Vector3(Screen.width / 2f, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(240 + scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(150 + scoreBoost);
        }
        else
        if (other.gameObject.name == "ciervo_dorado")
        {
            if (Boosteando)
            {
                puntuacionAnimal = 500;
            }
            else
            {
                puntuacionAnimal = 250;
            }
            GameObject.Find("GameManager").GetComponent<GameManager>().score += puntuacionAnimal + scoreBoost;
            FloatingTextManager.Instance.Show(string.Empty + puntuacionAnimal, 55, new Vector3(Screen.width / 2f, Screen.height / 3.5f, 0), Vector3.up, 0.7f);
            GameObject.Find("Player").GetComponent<PowerBar>().HealPower(450 + scoreBoost);
            GameObject.Find("Player").GetComponent<HungryBar>().HealPower(400 + scoreBoost);
        }
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        if (other.gameObject.name == "gallina_pastando")
        {
            // Chickens are counted here on top of the scoring above.
            gallinas++;
            Debug.Log("gallinas comidas: " + gallinas);
        }

        /// <summary>
        /// colision with chickens and cows
        /// </summary>

        if (!invincible)
        {
            // A hit only counts while not invincible. Each hit takes a life and turns
            // invincibility on, so several enemy triggers touched in a row cost only one life.
            if (other.gameObject.tag == "Enemies" || other.gameObject.tag == "PropEnemies")
            {
                print("He muerto por: " + other.gameObject.name);
                invincible = true;
                vidas--;
                GameManager.Instance.vidasLeft--;
                // Starting from 3 lives, the first and second hits open the pre-death menu and
                // request slow motion; the third closes it and calls IsDeath.
                if (vidas == 2)
                {
                    GameManager.Instance.preDeathMenuActivado = true;
                    IsSlowMotion = true;
                }
                if (vidas == 1)
                {
                    GameManager.Instance.preDeathMenuActivado = true;
                    IsSlowMotion = true;
                }
                if (vidas == 0)
                {
                    GameManager.Instance.preDeathMenuActivado = false;
                    IsDeath();
                }
            }
        }
        
        if (other.gameObject.tag == "MuerteSideral")
        {
            // Falling out of the world kills at once, whatever lives or invincibility are left, by
            // forcing vidas to 0 before IsDeath.
            GameManager.Instance.currentTime = 0;
            ResetInvulnerability();
            GameManager.Instance.vidasLeft = 1;
            vidas = 0;
            IsDeath();
        }

        /// <summary>
        /// Tuto
        /// </summary>
        if (other.gameObject.tag == "PanelTutorial1")
        {
            // Each tutorial trigger only raises a flag on GameManager.
            GameManager.Instance.panelActivado1 = true;
        } else if (other.gameObject.tag == "PanelTutorial2")
        {
            GameManager.Instance.panelActivado2 = true;
        } else if (other.gameObject.tag == "PanelTutorial3")
        {
            GameManager.Instance.panelActivado3 = true;
        }
    }

    /// <summary>
    /// Also called from the invincibility timer in Update and by MuerteSideral before a forced
    /// death.
    /// </summary>
    public void ResetInvulnerability()
    {
        invincible = false;
    }

    public void IsDeath()
    {
        // The dead check lets coins and gems be added to GameData only on the first call that
        // finds lives at zero.
        if(!dead && vidas <= 0)
        {
            Debug.Log("He conseguido " + coinsRound + " monedas.");
            GameData.Data.localTotalCoins += coinsRound;
            GameData.Data.localTotalGems += gemsRound;
            GameData.Data.Save();
            GameData.Data.SaveGems();
        }
        
        if(vidas <= 0)
        {
            // Tells GameManager to stop scoring, records the death time and shows the end menu,
            // then destroys the player. After this, no further Update or trigger of this component
            // runs.
            dead = true;
            GameObject.Find("GameManager").GetComponent<GameManager>().StopCountScore = true;
            GameObject.Find("GameManager").GetComponent<GameManager>().isDead = true;
            GameObject.Find("GameManager").GetComponent<GameManager>().deathTime = Time.time;
            GameObject.Find("GameManager").GetComponent<GameManager>().toggleEndMenu();

            // The animal count is banked here and is not covered by the dead check above.
            GameData.Data.localTotalAnimales += numAnimalesComidos;
            GameData.Data.SaveAnimales();

            // Create your death explosion and save it to a variable
            GameObject e = Instantiate(deathExplosion);

            // Move the explosion object to the players position
            e.transform.position = transform.position;

            // Disable the player mesh
            gameObject.GetComponent<MeshRenderer>().enabled = false;

            // Remove the explosion object after 1 second
            Destroy(e, 1);
            Destroy(gameObject);
        }
    }

    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        // As with coins, only one crash effect exists at a time.
        if (hit.gameObject.tag == "vallaNormal" && choqueParticulasClone == null)
        {
            choqueParticulasClone = Instantiate(choqueParticulas, transform.position + new Vector3(0, 1.3f, 0), transform.rotation);
            Destroy(choqueParticulasClone, 1.1f);
        }

        if (hit.gameObject.tag == "vallaNormal")
        {
            // The fence plays its scale animation on every hit, even when no push follows.
            hit.gameObject.GetComponent<Animation>().Play("vallaEscala");

            // Non-kinematic bodies only, and not when the player is coming down onto the fence
            // (moveDirection.y below -0.3).
            Rigidbody body = hit.collider.attachedRigidbody;

            // no rigidbody
            if (body == null || body.isKinematic)
                return;

            // We dont want to push objects below us
            if (hit.moveDirection.y < -0.3f)
                return;

            // Calculate push direction from move direction,
            // we only push objects to the sides never up and down
            Vector3 pushDir = new Vector3(hit.moveDirection.x, 0, hit.moveDirection.z);

            // Apply the push
            body.velocity = pushDir * pushPower;
            // Removing the constraints lets the pushed fence tumble freely before it is destroyed
            // one second later.
            body.constraints = RigidbodyConstraints.None;
            Destroy(hit.gameObject, 1);
        }
    }
}
