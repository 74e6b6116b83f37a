/*
 * Button handler that loads the scene named by its string argument.
 */
using UnityEngine;

public class manager : MonoBehaviour {

	
	public manager()
    {

    }
    public void eventButton(string change)
    {
        Application.LoadLevel(change);
    }	
}
