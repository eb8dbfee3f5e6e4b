/*
 * Loops this object's sound while colliders are inside its trigger, without checking tags.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class PlaySoundOnCollider : MonoBehaviour
{
    private AudioSource audioSource;

    void Awake()
    {
        audioSource = GetComponent<AudioSource>();
        audioSource.loop = true;
        audioSource.playOnAwake = false;
    }

    void OnTriggerEnter(Collider other)
    {
        // Kdyz vejde, prehraj
        if (!audioSource.isPlaying)
        {
            audioSource.Play();
        }
    }

    /// <summary>
    /// Any exit stops the sound, even if another collider is still inside.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        // Kdyz vyjde, prestan hrat
        if (audioSource.isPlaying)
        {
            audioSource.Stop();
        }
    }
}
