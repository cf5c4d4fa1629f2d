/*
 * Fills a pack-power meter from collected scores. When the meter reaches maxPower, it activates
 * four ally objects and five particle systems, flags the camera motor, and drains at 50 per
 * second; once empty, it deactivates them all. HealPower adds the score plus a boost read from
 * MenuManager at Start. call marks the frame after the meter fills. Update also resets the camera
 * flags when all four allies are inactive while numActivoManadaBar is still 1.
 */
using UnityEngine;
using UnityEngine.UI;


public class PowerBar : MonoBehaviour
{
    public float power;
    public float maxPower = 1000f;

    public Image currentPowerBar;
    public Text ratioText;

    public bool isPowerMax;


    public GameObject AllieOne;
    public GameObject AllieTwo;
    public GameObject AllieThree;
    public GameObject AllieFour;

    public bool call;

    public Animator anim;


    private GameObject mainCamera;

    public int numActivoManadaBar;

    /// <summary>
    /// Static, so it is shared by every PowerBar. It is set to 4 when the meter fills, and if it is
    /// 0 while the meter is full, the meter empties at once.
    /// </summary>
    public static int alliesVivos = 0;

    public AudioClip sonidoManadaActiva;
    public AudioClip desaparecerManada;

    public GameObject systemP1;
    public GameObject systemP2;
    public GameObject systemP3;
    public GameObject systemP4;
    public GameObject systemP5;

    private float boostManada ;
    

    // Start is called before the first frame update
    void Start()
    {
        // Requires a scene object named LobosMax with an Animator.
        anim = GameObject.Find("LobosMax").GetComponent<Animator>();
        UpdatePowerBar();
        mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
        numActivoManadaBar = 0;

        systemP1.SetActive(false);
        systemP2.SetActive(false);
        systemP3.SetActive(false);
        systemP4.SetActive(false);
        systemP5.SetActive(false);

        // Read once here, so later changes to MenuManager.scoreBoostData take effect only at the
        // next Start.
        boostManada = MenuManager.scoreBoostData;

    }



    // Update is called once per frame
    void Update()
    {

        if (isPowerMax)
        {
            // Zeroing power here makes the end-of-pack branch below run in this same frame.
            if(alliesVivos == 0 )
            {
                power = 0;
            }

            // At 50 per second, a full 1000 lasts 20 seconds.
            power -= Time.deltaTime * 50f;

            Debug.Log("POWER: " + power + " boostManada: " + boostManada);

            // call is set only by HealPower on a fill and cleared here, so the sound and
            // activations run once per fill.
            if (call)
            {
                SoundManager.instance.RandomizeSfx2(sonidoManadaActiva);
                AllieOne.SetActive(true);
                AllieTwo.SetActive(true);
                AllieThree.SetActive(true);
                AllieFour.SetActive(true);

                systemP1.SetActive(true);
                systemP2.SetActive(true);
                systemP3.SetActive(true);
                systemP4.SetActive(true);
                systemP5.SetActive(true);
                call = false;
                mainCamera.GetComponent<CameraMotor>().manadaActiva = true;
                numActivoManadaBar = 1;

            }

            anim.Play("BarraLoboBrilla");

            // Power is clamped to 0 and isPowerMax cleared, so HealPower accepts points again; the
            // camera motor flags are reset.
            if (power <= 0)
            {
                SoundManager.instance.RandomizeSfx2(desaparecerManada);
                power = 0;
                isPowerMax = false;
                anim.Play("New State");                
                AllieOne.SetActive(false);
                AllieTwo.SetActive(false);
                AllieThree.SetActive(false);
                AllieFour.SetActive(false);

                systemP1.SetActive(false);
                systemP2.SetActive(false);
                systemP3.SetActive(false);
                systemP4.SetActive(false);
                systemP5.SetActive(false);

                mainCamera.GetComponent<CameraMotor>().manadaActiva = false;
                mainCamera.GetComponent<CameraMotor>().numManadaActivada = 1;
                numActivoManadaBar = 0;

            }


            UpdatePowerBar();
        }


        // If all four allies are inactive while numActivoManadaBar is 1, only the camera flags and
        // the counter are reset; power is untouched.
        if(!AllieOne.activeSelf && !AllieTwo.activeSelf && !AllieThree.activeSelf && !AllieFour.activeSelf && numActivoManadaBar == 1)
        {
            mainCamera.GetComponent<CameraMotor>().manadaActiva = false;
            mainCamera.GetComponent<CameraMotor>().numManadaActivada = 1;
            numActivoManadaBar = 0;
        }

    }


    private void UpdatePowerBar()
    {
        // Example: power 250 of 1000 scales the bar to a quarter of its height.
        float ratio = power / maxPower;
        currentPowerBar.rectTransform.localScale = new Vector3(1f, ratio, 1f);
    }

    public void HealPower(float score)
    {
        if (!isPowerMax)
        {
            // Example: a score of 10 with boostManada 5 adds 15, since the boost is added on every
            // call.
            power += score + boostManada;
            if (power >= maxPower )
            {
                // Any overflow is clamped to maxPower; call and alliesVivos = 4 tell Update to
                // activate the pack.
                power = maxPower;
                isPowerMax = true;
                call = true;
                alliesVivos = 4;
            }
            UpdatePowerBar();
        }        
    }
}
