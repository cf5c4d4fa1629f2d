/*
 * Plays idle variations on the sleeping menu character. Once a timer passes 4 seconds, it enables
 * the variation animator flags and sets a random variation each frame. When a variation clip is
 * more than 90% through, it clears the flags and restarts the timer.
 */
using UnityEngine;

public class PlayerMenuController : MonoBehaviour
{
    public bool durmiendo = true;

    public Animator anim;

    public bool activoAnimacion;

    private float contador, contadorLevantar;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        contador = 0;
        contadorLevantar = 0;
    }

    // Update is called once per frame
    void Update()
    {
        contador += Time.deltaTime;
        if (contador > 4)
        {
            activoAnimacion = true;
        }

        if(activoAnimacion && durmiendo == true)
        {
            anim.SetBool("variacion1Activa", true);
            anim.SetBool("variacion2Activa", true);

            // The int overload of Random.Range excludes the upper bound, so values run from 1 to
            // 9, and a new one is set every frame while active.
            anim.SetInteger("RandomVariation", Random.Range(1, 10));

            // Because && binds tighter than ||, each state name is paired with its own
            // normalizedTime check; above 0.9 means past 90% of the clip.
            if(anim.GetCurrentAnimatorStateInfo(0).IsName("Variacion1") && anim.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.9 || anim.GetCurrentAnimatorStateInfo(0).IsName("Variacion2") && anim.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.9)
            {
                anim.SetBool("variacion1Activa", false);
                anim.SetBool("variacion2Activa", false);

                activoAnimacion = false;
                contador = 0;
            }

           
        }        
    }
}
