/*
 * Spawns three bosses in turn at this object's position, each one second after the previous boss
 * object is destroyed. Update polls currentBoss, which compares equal to null once Unity has
 * destroyed it.
 */
using UnityEngine;

public class bossInstantiate : MonoBehaviour
{

    public GameObject Boss1;
    public GameObject Boss2;
    public GameObject Boss3;
    public GameObject child1;
    public GameObject child2;
    public GameObject child3;
    private GameObject currentBoss;
    public int bossCount;
    public bool bossDead1;
    public bool boss2created;
    public bool bossDead3;
    public static bossInstantiate bossPos_INST;
    // Use this for initialization
    void Start()
    {
        bossPos_INST = this;
        boss1Instatniate();
        bossCount = 1;
    }

    // Update is called once per frame
    void Update()
    {
        if (bossCount == 1)
        {
            if (currentBoss == null)
            {
                // bossCount moves to 2 at once, so this branch fires only once while the
                // one-second Invoke is pending.
                Invoke("boss2Instatniate", 1f);
                Debug.Log("Boss 1 dead");
                bossCount = 2;
            }
        }
        else if (bossCount == 2)
        {
            if (currentBoss == null)
            {
                // During that pending second currentBoss is still null, and boss2created keeps the
                // gap from being read as boss 2's death.
                if (boss2created)
                {
                    Debug.Log("Boss 2 dead");
                    // At 3 neither branch matches, so the third boss's death starts nothing here.
                    bossCount = 3;
                    Invoke("boss3Instatniate", 1f);
                }
            }
        }
    }

    public void boss1Instatniate()
    {
        currentBoss = (GameObject)Instantiate(Boss1, transform.position, transform.rotation);
        currentBoss.SetActive(true);
    }
    public void boss2Instatniate()
    {
        currentBoss = (GameObject)Instantiate(Boss2, transform.position, transform.rotation);
        boss2created = true;
        currentBoss.SetActive(true);
    }
    public void boss3Instatniate()
    {
        currentBoss = (GameObject)Instantiate(Boss3, transform.position, transform.rotation);
        currentBoss.SetActive(true);
    }
}
