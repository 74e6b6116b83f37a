using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// The character: runs with the horizontal input and faces the way it runs; dies and respawns.
/// </summary>
public class playerController : MonoBehaviour {

    public float speed;
    public bool facingRight = true;
    Rigidbody2D rb2d;
    Vector3 startPosition;
    public static playerController playerINST;

	// Use this for initialization
	void Start () {
        playerINST = this;
        rb2d = GetComponent<Rigidbody2D>();
        startPosition = transform.position;
	}

	void FixedUpdate () {
        float move = CrossPlatformInputManager.GetAxis("Horizontal");
        rb2d.velocity = new Vector2(move * speed, rb2d.velocity.y);
        // No input keeps the last facing.
        if (move != 0)
            facingRight = move > 0;
	}

    public void playerDead()
    {
        UIscript.UIscript_INST.showRestartPanel();
    }

    /// <summary>
    /// Puts the character back where it stood at Start.
    /// </summary>
    public void changePosition()
    {
        transform.position = startPosition;
    }
}
