/*
 * Shows a prompt while a collider tagged Player is inside this object's trigger. On F it collects
 * the object by hiding the prompt and destroying itself. ShowPrompt and HidePrompt are public and
 * do nothing when no prompt is assigned.
 */
using UnityEngine;

public class PickUpKey : MonoBehaviour
{
    /// <summary>
    /// Only player trigger events set and clear this; it gates the F key in Update.
    /// </summary>
    private bool playerInRange = false;
    public GameObject collectPromptUI; // Reference to UI message
  
  private void Start()
    {
        if (collectPromptUI != null)
        {
            collectPromptUI.SetActive(false); // Hide at start
        }
    }  

    private void Update()
    {
        if (playerInRange && Input.GetKeyDown(KeyCode.F))
        {
            Collect();
        }
    }

    private void Collect()
    {
        Debug.Log("Item collected!");
        // The prompt is hidden first because destroying this object removes the prompt only if the
        // prompt is a child of it.
        HidePrompt(); // Hide UI when item is collected
        Destroy(gameObject);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            playerInRange = true;
           ShowPrompt(); // Show "Press F" UI
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            playerInRange = false;
            HidePrompt(); // Hide "Press F" UI
        }
    }

    public void ShowPrompt()
    {
        if (collectPromptUI != null)
        {
            collectPromptUI.SetActive(true);
        }
    }

    public void HidePrompt()
    {
        if (collectPromptUI != null)
        {
            collectPromptUI.SetActive(false);
        }
    }
}
