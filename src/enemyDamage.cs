/*
 * On touching the player, deals damage at most once per damageRate seconds and knocks the player
 * horizontally away.
 */
using UnityEngine;

public class enemyDamage : MonoBehaviour {

    private float totalDamage;
	public float damage;

    public float damageRate;
    public float pushbackForce;
    private float nextDamage;


	// Use this for initialization
	void Start () {
        nextDamage = 0f;
    }

	// Update is called once per frame
	void Update () {
		
	}

	void OnCollisionEnter2D(Collision2D col)
	{
	    // With damageRate 1, a hit at 3.0 seconds blocks further damage until Time.time passes
	    // 4.0.
	    if(col.gameObject.tag=="Player" && nextDamage < Time.time)
        {
			playerHealth playerhe = (playerHealth)col.gameObject.GetComponent("playerHealth");
			playerhe.addDamage(damage);
            nextDamage = Time.time + damageRate;
            totalDamage += damage;
            Debug.Log("player hit .........."+totalDamage);
            pushBack(col.transform);
        }
	}

    void pushBack(Transform pushedObject)
    {
        // Away from the enemy, horizontally.
        Vector2 pushDirection = new Vector2(Mathf.Sign(pushedObject.position.x - transform.position.x), 0f);
        // Mathf.Sign returns 1 for zero, so a player at exactly the same x is pushed right.
        pushedObject.GetComponent<Rigidbody2D>().AddForce(pushDirection * pushbackForce, ForceMode2D.Impulse);
    }
}
