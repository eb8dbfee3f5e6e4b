/*
 * Lets the player collect this item with F while a collider tagged Player is inside its trigger,
 * which destroys the item's whole game object.
 */
using UnityEngine;

public class ItemPickup : MonoBehaviour
{
    private bool playerInRange = false;

    void Update()
    {
        if (playerInRange && Input.GetKeyDown(KeyCode.F))
        {
            Collect();
        }
    }

    void Start()
    {
        // Clears the world rotation once at start, whatever rotation the scene set.
        transform.rotation = Quaternion.identity;
    }

    void Collect()
    {
        Debug.Log("Item collected!");
        Destroy(gameObject); // This will remove the item from the scene 
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            playerInRange = true;
            Debug.Log("Player entered range");
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            playerInRange = false;
            Debug.Log("Player left range");
        }
    }
}
