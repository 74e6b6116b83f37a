/*
 * Tracks an enemy's health. Each hit flashes it red for 0.1 seconds and pulses the camera. The
 * first hit that brings health to zero or below plays the death animation, scores points and
 * destroys the enemy after a delay.
 */
using UnityEngine;

public class enemyHealth : MonoBehaviour {

    public float enemyMaxHealth;
    private float currentHealth;
    public bool dead;
	EnamyAnimation enamyAnimation;
	SpriteRenderer sprite_renderer;


    // Use this for initialization
    void Start () {
        currentHealth = enemyMaxHealth;
		enamyAnimation = GetComponent<EnamyAnimation>();
		sprite_renderer = GetComponent<SpriteRenderer>();
	}

	// Update is called once per frame
	void Update () {
	}

    public void addDamage (float damage)
    {
		
        
		currentHealth -= damage;
		sprite_renderer.color = new Color(1f,0.5f,0.5f);
		Invoke("ColorBack",0.1f);
		camControlScript.camcontrol.pulseCamera();
        // The dead flag keeps later hits from scoring or scheduling destruction again.
        if (currentHealth <= 0 && !dead)
        {
            dead = true;
            enamyAnimation.DeadAnimation();
			if(transform.tag=="bat")
			Invoke("makeDead",0.1f);
			else
            Invoke("makeDead",1f);
			if(transform.tag=="bat")
			ScoreScript.score_INST.IncrementScore(5);
			else
			ScoreScript.score_INST.IncrementScore(10);
        }
    }

	void ColorBack()
	{
		sprite_renderer.color = new Color(1f,1f,1f);
	}
    void makeDead()
    {
        Debug.Log("Emeny Dead :p ");
        Transform parent = gameObject.transform.parent;
        // Destroys the parent when there is one, which takes its other children with it.
        if(parent != null)
        Destroy(parent.gameObject);
        else
        Destroy(gameObject);

    }
}
