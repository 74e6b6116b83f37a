/*
 * Spawns a wave of two small enemies, one at a random left spawn point and one at a random right
 * one. generateWave starts a coroutine that opens a portal at each chosen point, waits two seconds
 * and then spawns the enemies at the same points. Each portal is destroyed four seconds after it
 * appears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class bossLittleEnemyGenerator : MonoBehaviour {

    public GameObject LeftToRightEnemy;
    public GameObject RightToLeftEnemy;
    public GameObject[] LeftPos;
    public GameObject[] RightPos;

	public GameObject leftPortal;
	public GameObject rightPortal;
	private GameObject leftPortalInst;
	private GameObject rightPortalInst;

    public static bossLittleEnemyGenerator littleEnemy_INST;
	// Use this for initialization
	void Start () {
        littleEnemy_INST = this;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void generateWave()
    {
        StartCoroutine("Creation");
    }

    IEnumerator Creation()
    {
        int size_left = LeftPos.Length;
        int size_right = RightPos.Length;
        // Random.Range with ints excludes the upper bound, so each index is valid only if its
        // array has at least one element.
        int val_left = Random.Range(0, size_left);
        int val_right = Random.Range(0, size_right);
		
		CreateLeftPortal(LeftPos[val_left]);
		CreateRightPortal(RightPos[val_right]);
		// This wait uses scaled time, so the enemies do not appear while Time.timeScale is 0.
		yield return new WaitForSeconds(2f);
        createLeftToRight(LeftPos[val_left]);
        createRightToLeft(RightPos[val_right]);
    }

    void createRightToLeft(GameObject pos)
    {

        Instantiate(RightToLeftEnemy, pos.transform.position, pos.transform.rotation);
    }
    void createLeftToRight(GameObject pos)
    {

        Instantiate(LeftToRightEnemy, pos.transform.position, pos.transform.rotation);
    }

	void CreateLeftPortal(GameObject pos)
	{
    	leftPortalInst = (GameObject)Instantiate(leftPortal, pos.transform.position, pos.transform.rotation);

        Animator charAnim = leftPortalInst.GetComponentInChildren<Animator>();
        charAnim.SetTrigger("isPortal");
        // The portal is destroyed on a timer, so it outlives the enemy spawn by about two seconds.
        Destroy(leftPortalInst, 4f);

	} 
	
	void CreateRightPortal(GameObject pos)
	{
    	rightPortalInst = (GameObject)Instantiate(rightPortal, pos.transform.position, pos.transform.rotation);
        Animator charAnim = rightPortalInst.GetComponentInChildren<Animator>();
        charAnim.SetTrigger("isPortal");
        Destroy(rightPortalInst, 4f);

	}
}
