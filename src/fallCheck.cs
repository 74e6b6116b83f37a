using UnityEngine;

/// <summary>
/// Kill zone: a player entering this trigger dies at once.
/// </summary>
public class fallCheck : MonoBehaviour {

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
            playerController.playerINST.playerDead();
			Debug.Log("Player fall");
		}
	}
}
