using UnityEngine;

/// <summary>
/// Boss hit points; shows the boss's badge while it lives and removes it on death, so that
/// bossInstantiate brings the next boss.
/// </summary>
public class BossHealth : MonoBehaviour {

    public float maxHealth;
    /// <summary>
    /// Which boss this is, 1 to 3: the badge shown on the boss panel.
    /// </summary>
    public int badgeNum;
    private float currentHealth;
    private bool dead;

	// Use this for initialization
	void Start () {
        currentHealth = maxHealth;
        UIscript.UIscript_INST.ShowBossPanel(badgeNum);
	}

    public void addDamage(float damage)
    {
        currentHealth -= damage;
        camControlScript.camcontrol.ShakeCamera();
        bossLittleEnemyGenerator.littleEnemy_INST.generateWave();
        // The dead flag makes the death run only once.
        if (currentHealth <= 0 && !dead)
        {
            dead = true;
            UIscript.UIscript_INST.HideBossPanel();
            // bossInstantiate stops watching after boss three, so its death ends the fight here.
            if (badgeNum == 3)
                UIscript.UIscript_INST.Victory();
            Destroy(gameObject);
        }
    }
}
