using UnityEngine;

public class platformCollider : MonoBehaviour {

	public GameObject platForm;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.tag == "Player")
		{
			// Moves the platform to layer 13 while the player is in the trigger, back to layer 8
			// on exit.
			platForm.layer = 13;
		}
	}

	void OnTriggerExit2D(Collider2D col)
	{
		if(col.tag == "Player")
		{
			platForm.layer = 8;
		}
	}

}
