/*
 * Plays the assigned sound from the start whenever a Player-tagged collider enters this trigger,
 * and stops it when one leaves.
 */
using UnityEngine;

public class PlaySoundOnStep : MonoBehaviour
{
    public AudioSource audioSource;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            audioSource.Play();
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            audioSource.Stop();
        }
    }
}
