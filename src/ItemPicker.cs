/*
 * Remembers the last trigger tagged Pickable to enter and, on F, deactivates that object and
 * forgets it.
 */
using UnityEngine;

public class ItemPicker : MonoBehaviour
{
    private GameObject currentItem;

    void Update()
    {
        if (currentItem != null && Input.GetKeyDown(KeyCode.F))
        {
            PickUpItem();
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Pickable"))
        {
            // Only one item is held: a newer one replaces it, and when an item other than the held
            // one leaves, nothing changes.
            currentItem = other.gameObject;
            Debug.Log("Item in range: " + currentItem.name);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject == currentItem)
        {
            currentItem = null;
            Debug.Log("Item out of range");
        }
    }

    private void PickUpItem()
    {
        currentItem.SetActive(false); // Hide after picking
        Debug.Log("Picked up: " + currentItem.name);
        currentItem = null;
    }
}
