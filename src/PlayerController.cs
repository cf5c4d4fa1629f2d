/*
 * Drives a runner with a CharacterController. For the first 3 seconds after the scene loads it
 * only moves forward; after that it combines constant forward speed with horizontal input, jumping
 * and gravity. Sideways input yaws the model, and Subida triggers pitch it. Touching an Enemies
 * trigger starts a timer that reloads Scene1 after 2 seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerController : MonoBehaviour
{
    private CharacterController controller;
    private Vector3 moveVector;
    public Animator anim;
    
    public float speed = 5.0f;
    public float horizontalSpeed = 5.0f;
    public float turnSpeed;
    public float verticalVelocity;
    private float gravity = 12f;

    private float deathTime;
    private float deathDuration = 2f;

    private float animationDuration = 3f;

    public GameObject deathExplosion;

    private float subiendo;

    // Start is called before the first frame update
    void Start()
    {
        controller = GetComponent<CharacterController>();
        anim = GetComponent<Animator>();
        subiendo = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // deathTime stays 0 until an enemy is hit; after that, Update skips all movement and only
        // waits out deathDuration.
        if(deathTime != 0)
        {
            if(Time.time - deathTime > deathDuration)
            {
                SceneManager.LoadScene("Scene1");
            }

            return;
        }
        // This forward-only phase covers the first 3 seconds since the scene loaded, so every
        // reload runs it again.
        if (Time.timeSinceLevelLoad < animationDuration) {
            controller.Move(Vector3.forward * speed * Time.deltaTime);
            return;
        }

        moveVector = Vector3.zero;
        if (controller.isGrounded)
        {
            // A small downward speed while grounded keeps the controller pressed against the floor
            // between frames.
            verticalVelocity = -0.5f;
            if (Input.GetKeyDown(KeyCode.Space))
            {
                anim.Play("jumpInicio");
                // A jump starts at 9 units/s upward. With gravity 12 it peaks after 0.75 s, about
                // 3.4 units up.
                verticalVelocity = 9.0f;
            }
        }
        else
        {
            verticalVelocity -= gravity * Time.deltaTime;
        }

        // The Horizontal axis in -1..1 times horizontalSpeed 5 gives x in -5..5, while forward z
        // is always speed.
        moveVector.x = Input.GetAxis("Horizontal") * horizontalSpeed;
        moveVector.y = verticalVelocity;
        moveVector.z = speed;

        // Beyond ±0.5 the model faces turnSpeed degrees toward the move side, and each rotation
        // assignment overwrites the Rotate before it. At exactly ±0.5 none of the three branches
        // runs, so the previous rotation is kept.
        if(moveVector.x < -0.5)
        {
            transform.Rotate(0, Mathf.Clamp(turnSpeed, 0f, -45f), 0);
            transform.rotation = Quaternion.Euler(subiendo, -turnSpeed, 0);
        }
        if (moveVector.x > 0.5)
        {
            transform.Rotate(0, Mathf.Clamp(turnSpeed, 0f, 45f), 0);
            transform.rotation = Quaternion.Euler(subiendo, turnSpeed, 0);
        }
        if(moveVector.x > -0.5 && moveVector.x < 0.5)
        {
            transform.rotation = Quaternion.Euler(subiendo, 0, 0);
        }
        controller.Move(moveVector * Time.deltaTime);

        
    }

    private void OnTriggerEnter(Collider other)
    {
        // Collectable and Comida objects are destroyed on contact.
        if(other.gameObject.tag == "Collectable" || other.gameObject.tag == "Comida")
        {
            Destroy(other.gameObject);
        }
        if (other.gameObject.tag == "Enemies")
        {
            // Recording the time switches Update into the death wait. The fifth child is hidden,
            // and the explosion is removed after 1 second.
            deathTime = Time.time;
            GameObject explosion = Instantiate(deathExplosion);
            explosion.transform.position = transform.position;
            transform.GetChild(4).gameObject.SetActive(false);
            Destroy(explosion, 1.0f);
        }
        if(other.gameObject.tag == "Subida")
        {
            // A Subida trigger pitches the model -25 degrees until OnTriggerExit resets it to 0.
            subiendo = -25;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Subida")
        {
            subiendo = 0;
        }
    }

}
