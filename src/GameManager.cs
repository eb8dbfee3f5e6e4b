/*
 * Counts calls to ItemCollector and, exactly on the third call, logs completion and sets the
 * splneno flag.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    private int ItemCounter;
    private bool splneno = false;

    public void ItemCollector()
    {
        ItemCounter += 1;
        print("Collected items: " + ItemCounter);

        if (ItemCounter == 3)
        {
            print("All items collected!");
            splneno = true;
        }

        
    }
}
