using UnityEngine;

public class audioScriptPlayButton : MonoBehaviour
{
    AudioSource playerAS;
    public AudioClip playSound;
    // Use this for initialization
    void Start()
    {
        playerAS = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void soundButton()
    {


        // Swapping the clip and calling Play restarts the sound on every press.
        playerAS.clip = playSound;
        playerAS.Play();
    }
}
