using UnityEngine;

/// <summary>
/// Player hit points, starting at the purchased max health; the health bar shows them.
/// </summary>
public class playerHealth : MonoBehaviour {

    private float maxHealth;
    public float currentHealth;
    public static playerHealth playerH;

	// Use this for initialization
	void Start () {
        playerH = this;
        maxHealth = PlayerPrefs.GetFloat("MaxHealth");
        currentHealth = maxHealth;
	}

    public void addDamage(float damage)
    {
        currentHealth -= damage;
        healthBar.healthbar_INST.decreaseHealth(damage);
        if (currentHealth <= 0)
            playerController.playerINST.playerDead();
    }

    public void addHealth(float health)
    {
        // Healing is capped at max health, as on the health bar.
        currentHealth += health;
        if (currentHealth > maxHealth)
            currentHealth = maxHealth;
        healthBar.healthbar_INST.increaseHealth(health);
    }
}
