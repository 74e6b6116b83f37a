using UnityEngine;

/// <summary>
/// Camera boundary trigger: the camera stops following while the player is inside.
/// </summary>
public class limitCheck : MonoBehaviour {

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
			camControlScript.camcontrol.atBoundries = true;
		}
	}
	
	void OnTriggerExit2D(Collider2D col)
	{
		if(col.tag == "Player")
		{
			camControlScript.camcontrol.atBoundries = false;
		}
	}
}
