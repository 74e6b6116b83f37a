/*
 * Drives the enemy at a fixed velocity each physics step while it touches an object tagged Ground;
 * collision enter and exit with such objects set and clear that flag.
 */
using UnityEngine;

public class enemyScript : MonoBehaviour {

    Rigidbody2D rb;
    public bool isGrounded;
    public Vector2 velocity = Vector2.zero;

    void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    private void FixedUpdate()
    {
        // Off the ground, velocity is left to the physics engine.
        if(isGrounded == true)
        {
            rb.velocity = velocity;
        }
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        Debug.Log("collision" + col.gameObject.tag);
        if (col.gameObject.tag == "Ground")
        {
            isGrounded = true;
        }
    }

    void OnCollisionExit2D(Collision2D col)
    {
        Debug.Log("collision exit" + col.gameObject.tag);
        if(col.gameObject.tag == "Ground")
        {
            isGrounded = false;
        }
    }
}
