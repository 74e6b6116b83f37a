/*
 * Gives the projectile a single horizontal impulse when it wakes, to the right or left by the
 * player's facing, and removeForce stops it by zeroing its velocity.
 */
using UnityEngine;

public class KunaiControll : MonoBehaviour {

    Rigidbody2D rb2d;

    public float rocketspeed;

	// Use this for initialization
	void Awake () {
        rb2d = GetComponent<Rigidbody2D>();
        // Facing is read only once, by object name, at the moment of spawn.
        if (GameObject.Find("Character").GetComponent<playerController>().facingRight == true)
        {
            rb2d.AddForce(new Vector2(1f, 0f) * rocketspeed, ForceMode2D.Impulse);
        }
        else
        {
            rb2d.AddForce(new Vector2(-1f, 0f) * rocketspeed, ForceMode2D.Impulse);
        }

    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void removeForce()
    {
        rb2d.velocity = new Vector2(0f, 0f);
    }
}
