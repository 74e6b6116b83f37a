/*
 * Shows the player's health as a filled image, with the bar colour picked from the saved MaxHealth
 * tier. Other scripts change health through the static instance, and both paths set the fill to
 * current health over maximum.
 */
using UnityEngine;
using UnityEngine.UI;

public class healthBar : MonoBehaviour {
	public Image image;
    private float maxHealth;
    public float currentHealth;
    public static healthBar healthbar_INST;
	// Use this for initialization
	void Start () {
		maxHealth = PlayerPrefs.GetFloat("MaxHealth");
        // The value is cast to int for the switch, so only the exact tiers 50, 70, 100 and 200
        // pick their colours; any other value gets the same colour as 50.
        switch((int)maxHealth)
        {
            case 50:
                image.color = new Color(0f/255f, 0.33f, 255f/255f);
                break;
            case 70:
            image.color = new Color(255f / 255f, 0f / 255f, 0f / 255f);
                break;
            case 100:
            image.color = new Color(0f / 255f, 255f / 255f, 0f / 255f);
                break;
            case 200:
            image.color = new Color(255f / 255f, 0.7f, 0f / 255f);
                break;
            default:
            image.color = new Color(0f / 255f, 0.33f, 255f / 255f);
                break;

        }
        currentHealth = maxHealth;
        healthbar_INST = this;
    }

    public void decreaseHealth(float damage)
    {
        currentHealth -= damage;
        // With a maximum of 50, a 10-point hit from full leaves 40 and a fill of 0.8.
        float myhealth = currentHealth / maxHealth;
        Debug.Log("healthbar Factor "+myhealth + " currentHealth "+ currentHealth+" max "+maxHealth);
        SetHealth(myhealth);
    }
    void SetHealth(float myhealth)
    {
        image.fillAmount = myhealth;
    }
    public void increaseHealth(float health)
    {
        currentHealth += health;
        if (currentHealth > maxHealth)
            currentHealth = maxHealth;

        float myhealth = currentHealth / maxHealth;
        Debug.Log("healthbar Factor " + myhealth + " currentHealth " + currentHealth + " max " + maxHealth);
        SetHealth(myhealth);
    }

}
