/*
 * Shows a prompt object while a collider tagged Player is inside this object's trigger, and hides
 * it at start and when the player leaves; every step does nothing if no prompt is assigned.
 */
using UnityEngine;

public class FKeyShow : MonoBehaviour
{
    public GameObject collectPromptUI;

    void Start()
    {
        if (collectPromptUI != null)
        {
            collectPromptUI.SetActive(false);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            if (collectPromptUI != null)
            {
                collectPromptUI.SetActive(true);
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            if (collectPromptUI != null)
            {
                collectPromptUI.SetActive(false);
            }
        }
    }
}
