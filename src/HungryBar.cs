/*
 * Drains a hunger value once 3 seconds have passed since Start, scales a UI bar to
 * Hungry/maxHungry, and turns on warning animations when the value is 250 or below. HealPower
 * refills the value, capped at maxHungry. When hunger first reaches 0, HungryDeath takes one life
 * from the APC component on the same object. It then either ends the game or enters slow motion
 * with the pre-death menu flag set.
 */
using UnityEngine;
using UnityEngine.UI;

public class HungryBar : MonoBehaviour
{
    public float Hungry = 1000f;
    public float maxHungry = 1000f;
    public float hungerSpeed = 40f;

    public Image currentPowerBar;
    public Text ratioText;
    public float minHungry;

    private bool isHungryMax;
    private bool isHungryMin;

    private float animationDuration = 3f;
    private bool AumentoHungerSpeed;
    private bool AumentoHungerSpeed2;
    private bool AumentoHungerSpeed3;
    public bool hambre;

    public float startTime;
    public Animator anim;
    public Animator animHungryUp;
    public Image hungryImg;

    private void Start()
    {        
        // Objects named calavera and HungryUpImg are looked up by name, so they must exist in the
        // scene with these components or Start throws.
        anim = GameObject.Find("calavera").GetComponent<Animator>();
        UpdateHungryBar();
        // Update's 3-second delay is measured from this moment.
        startTime = Time.time;
        hambre = false;
        animHungryUp = GameObject.Find("HungryUpImg").GetComponent<Animator>();
        hungryImg = GameObject.Find("HungryUpImg").GetComponent<Image>();
        hungryImg.enabled = false;
    }

    private void Update()
    {
        if (Time.time - startTime > animationDuration)
        {
            if (!isHungryMax || isHungryMax)
            {
                if (!isHungryMin)
                {
                    // The drain scales with frame time: at hungerSpeed 40, a full 1000 empties in
                    // 25 seconds.
                    Hungry -= Time.deltaTime * hungerSpeed;
                    // Clearing isHungryMax on every drained frame lets HealPower add food again.
                    isHungryMax = false;
                    if (Hungry <= 0f)
                    {
                        Hungry = 0f;
                    }
                    // hambre latches, so HungryDeath runs only the first time Hungry hits 0;
                    // hambre is set back to false only in Start.
                    if (Hungry <= 0f && !hambre)
                    {
                        hambre = true;
                        HungryDeath();
                    }
                    // At 250 or below, a quarter of the default 1000, the warning image and glow
                    // turn on; above 250 they are switched off again each frame.
                    if (Hungry <= 250f)
                    {
                        animHungryUp.SetBool("IsHungry", true);
                        hungryImg.enabled = true;
                        anim.SetBool("Brillando", true);
                    }
                    else
                    {
                        animHungryUp.SetBool("IsHungry", false);
                        anim.SetBool("Brillando", false);
                        hungryImg.enabled = false;
                    }
                    UpdateHungryBar();
                }                        
            }                    
        }
    }

    private void UpdateHungryBar()
    {
        // Example: Hungry 500 of maxHungry 1000 gives a ratio of 0.5, so the bar is drawn at half
        // height on its Y axis.
        float ratio = Hungry / maxHungry;
        currentPowerBar.rectTransform.localScale = new Vector3(1f, ratio, 1f);
    }

    public void HealPower(float score)
    {
        // While isHungryMax is true, food is ignored until Update's next drain clears the flag.
        if (!isHungryMax)
        {
            Hungry += score;
            if (Hungry >= maxHungry)
            {
                Hungry = maxHungry;
                isHungryMax = true;
            }
            UpdateHungryBar();
        }
    }

    public void HungryDeath()
    {
        // One life is taken per call; at zero or fewer lives, APC.IsDeath runs and the end menu is
        // toggled on the object named GameManager.
        GetComponent<APC>().vidas--;
        if (GetComponent<APC>().vidas <= 0)
        {
            GetComponent<APC>().IsDeath();
            GameObject.Find("GameManager").GetComponent<GameManager>().toggleEndMenu();
        }
        else
        {
            GetComponent<APC>().IsSlowMotion = true;
            GameManager.Instance.preDeathMenuActivado = true;
        }
    }
}
