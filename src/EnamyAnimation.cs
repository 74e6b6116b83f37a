using UnityEngine;

/// <summary>
/// Plays the enemy's animations on its Animator.
/// </summary>
public class EnamyAnimation : MonoBehaviour {

    public void DeadAnimation()
    {
        GetComponent<Animator>().SetTrigger("isDead");
    }
}
