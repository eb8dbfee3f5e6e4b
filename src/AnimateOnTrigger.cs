using UnityEngine;

/// <summary>
/// Holds the animation frozen on its first frame until a Player enters, then plays it once from the
/// start.
/// </summary>
public class AnimateOnTrigger : MonoBehaviour
{
    public Animator animator;
    public string animationName = "again bro";

    void Start()
    {
        if (animator == null)
        {
            animator = GetComponent<Animator>();
        }
        // Zastavi animaci na zacatku, nedelaj nic k tomu
        animator.Play(animationName, 0, 0f);
        // Speed 0 keeps the pose at frame 0 until the trigger starts it.
        animator.speed = 0;
    }

    void OnTriggerEnter(Collider other)
    {
        // Spustit celou animaci od zacatku jen kdyz vejde hrac
        if (other.CompareTag("Player"))
        {
            animator.speed = 1;
            animator.Play(animationName, 0, 0f);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
                          // On exit it snaps back to frame 0 and freezes again.
                          animator.Play(animationName, 0, 0f);
            animator.speed = 0;
        }
    }
}
