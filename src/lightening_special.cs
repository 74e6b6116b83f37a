/*
 * Runs a timed lightning attack. Pressing Sword while the power is ready turns on OnLightening in
 * every child animator for powerDuration seconds, and during that time colliders tagged Boss,
 * Enemy or bat take damage. EndPower then turns the effect off and starts a recharge of
 * rechargeTime seconds, fed to the recharge meter through timePass, after which the hit counter
 * resets.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class lightening_special : MonoBehaviour
{
    public float damageOnEnemy = 10;
    public float damageOnBoss = 5;
    public float damageOnBat = 5;

    public float powerDuration = 1f;
    public float rechargeTime = 5f;
    Animator[] anim;
    public bool isPowerReady;
    public float hitLimit = 5;
    private float hitCounter=0;
    bool hasClickedOnce = false;
    public	float timePass;
	// Use this for initialization
	void Start ()
    {
        anim = GetComponentsInChildren<Animator>();
        isPowerReady = true;
	}
	
	// Update is called once per frame
	void Update ()
    {
        // hasClickedOnce keeps a held button from scheduling EndPower again on each frame before
        // it runs.
        if (CrossPlatformInputManager.GetButton("Sword") && isPowerReady && !hasClickedOnce)
        {
            hasClickedOnce = true;
            for (int i = 0; i < anim.Length; i++)
            {
                anim[i].SetBool("OnLightening", true);
            }

            Invoke("EndPower", powerDuration);
        }
    }

    void FixedUpdate()
    {
        if(!isPowerReady)
        {
            timePass += Time.deltaTime;
            powerRechargeMeter.powerRechargeMeter_INST.SetMeterFill(timePass,rechargeTime);
        }
		else
        timePass = 0;
    }

    void OnTriggerStay2D(Collider2D col)
    {
        // Needs at least one child Animator; the first one's bool is read as the state of the
        // whole attack.
        if (anim[0].GetBool("OnLightening")  && hitCounter < hitLimit)
        {
            Debug.Log("hit "+hitCounter);

            if(col.tag == "Boss" && col.tag=="Boss")
            {
                BossHealth obj = col.GetComponent<BossHealth>();
                if(obj != null)
                    obj.addDamage(damageOnBoss);
                ScoreScript.score_INST.IncrementScore(5);
                // Trigger stay fires every physics step, so one boss inside the area can take all
                // hitLimit hits, for example five steps at a limit of 5.
                hitCounter++;
            }
            if (col.tag == "Enemy" && col.tag == "Enemy")
            {
                enemyHealth obj = col.GetComponent<enemyHealth>();
                if(obj != null)
                    obj.addDamage(damageOnEnemy);
                // The counter rises even when the component is missing.
                hitCounter++;
            }
            if (col.tag == "bat" && col.tag == "bat")
            {
                enemyHealth obj = col.GetComponent<enemyHealth>();
                if(obj != null)
                    obj.addDamage(damageOnBat);
                hitCounter++;
            }
            
        }
    }

    void EndPower()
    {
        for (int i = 0; i < anim.Length; i++)
        {
            anim[i].SetBool("OnLightening", false);
        }
        isPowerReady = false;
        hasClickedOnce = false;
        Invoke("PowerRecharging",rechargeTime);
    }

    void PowerRecharging()
    {
        isPowerReady = true;
        hitCounter = 0;
        Debug.Log("Power Charged");
    }
}
