/*
 * Plays this object's AudioSource from the start on every F press, wherever the player is.
 */
using UnityEngine;

public class PlayOnF : MonoBehaviour
{
    private AudioSource audioSource;

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F))
        {
            audioSource.Play();
        }
    }
}
