/*
 * Keeps a list of objects tagged Object1, Object2 or Object3 that are inside this object's trigger
 * and, when F is pressed, picks the nearest one. The chosen object's tag becomes the number 1, 2
 * or 3 and is passed to timerAndCounterScript.CollectObject. The object is then dropped from the
 * list and destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class ObjectPickup : MonoBehaviour
{
    private List<GameObject> collectiblesInRange = new List<GameObject>();

    public TimerAndCounter timerAndCounterScript;

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Object1") || other.CompareTag("Object2") || other.CompareTag("Object3"))
        {
            // This check keeps an object from being listed twice if it enters the trigger again.
            if (!collectiblesInRange.Contains(other.gameObject))
            {
                collectiblesInRange.Add(other.gameObject);
                Debug.Log("Collectible entered range: " + other.gameObject.name);
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (collectiblesInRange.Contains(other.gameObject))
        {
            collectiblesInRange.Remove(other.gameObject);
            Debug.Log("Collectible left range: " + other.gameObject.name);
        }
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.F))
        {
            if (collectiblesInRange.Count == 0)
            {
                Debug.Log("No collectibles in range to pick up.");
                return;
            }

            GameObject closestCollectible = null;
            float shortestDistance = Mathf.Infinity;
            Vector3 playerPosition = transform.position;

            foreach (GameObject collectible in collectiblesInRange)
            {
                // Entries destroyed elsewhere compare equal to null under Unity's equality, so
                // they are skipped.
                if (collectible == null) continue;

                float distance = Vector3.Distance(playerPosition, collectible.transform.position);
                // The strict comparison keeps the earlier entry on a tie: for distances 2.0, 1.5
                // and 1.5, the second entry wins.
                if (distance < shortestDistance)
                {
                    shortestDistance = distance;
                    closestCollectible = collectible;
                }
            }

            // This is reached when every listed entry has been destroyed.
            if (closestCollectible == null)
            {
                Debug.Log("No valid collectibles found.");
                return;
            }

            if (closestCollectible.CompareTag("Object1"))
            {
                timerAndCounterScript.CollectObject(1);
                Debug.Log("Picked up Butterfly");
            }
            else if (closestCollectible.CompareTag("Object2"))
            {
                timerAndCounterScript.CollectObject(2);
                Debug.Log("Picked up Ladybug");
            }
            else if (closestCollectible.CompareTag("Object3"))
            {
                timerAndCounterScript.CollectObject(3);
                Debug.Log("Picked up Spider");
            }
            else
            {
                Debug.LogWarning("Picked object with unrecognized tag: " + closestCollectible.tag);
            }

            // Removing the object before destroying it keeps the list from holding a destroyed
            // object.
            collectiblesInRange.Remove(closestCollectible);
            Destroy(closestCollectible);
        }
    }
}
