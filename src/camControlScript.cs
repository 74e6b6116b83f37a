/*
 * Makes the camera follow its target with a fixed offset taken at Start and never lets it drop
 * below its starting height. A static instance lets boundary triggers freeze it through
 * atBoundries and lets damage code trigger shake animations.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class camControlScript : MonoBehaviour {

	public Transform target;
	public float smoothing;
    private Vector3 offset;
    private float lowY;
    public static camControlScript camcontrol;
    public bool atBoundries;
    // Use this for initialization
    void Start()
    {
        camcontrol = this;
		offset = transform.position - target.position;
        lowY = transform.position.y;
    }

	// Update is called once per frame
	void FixedUpdate () {
        if(!atBoundries)
        {
            Vector3 target_pos = target.position + offset;
            // Moves a fraction of the gap each physics step: with smoothing 5 and a 0.02 step, the
            // camera covers 10 percent of the remaining distance.
            transform.position = Vector3.Lerp(transform.position, target_pos, smoothing * Time.deltaTime);
            if(transform.position.y < lowY)
            transform.position = new Vector3(transform.position.x,lowY,transform.position.z);
        }
	}

    public void ShakeCamera()
    {
        Animator anim = GetComponent<Animator>();
        if (anim != null)
        {
            anim.SetTrigger("isCameraShake");
        }

    }

    public void pulseCamera()
    {
        Animator anim = GetComponent<Animator>();
        if (anim != null)
        {
            anim.SetTrigger("pulseShake");
        }
    }
}
