using UnityEngine;

/// <summary>
/// Shows or hides a level's lock icon from its unlock flag.
/// </summary>
public class LockImageUpdate : MonoBehaviour
{
	public string levelName;
	public GameObject childLock;
    // Use this for initialization
    void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// A missing key reads as 0, so levels never unlocked keep the lock; polling every frame
		// picks up unlocks made elsewhere.
		if (PlayerPrefs.GetInt(levelName) == 1)
		{
			childLock.SetActive(false);
		}
		else
		{
			childLock.SetActive(true);
		}
	}
}
