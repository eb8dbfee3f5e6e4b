using UnityEngine;
using TMPro; // For TextMeshPro

/// <summary>
/// Counts every F press up to totalPickable, whether or not an item was in range.
/// </summary>
public class PickableCounter : MonoBehaviour
{
    public int totalPickable = 6;       // Set total items in inspector
    private int pickedCount = 0;
    public TextMeshProUGUI counterTMP;  // Assign TMP text in inspector

    private bool showCounter = false;

    void Start()
    {
        counterTMP.gameObject.SetActive(false); // Hide at start
    }

    void Update()
    {
        // Toggle counter visibility on T key
        if (Input.GetKeyDown(KeyCode.T))
        {
            showCounter = !showCounter;
            counterTMP.gameObject.SetActive(showCounter);
            // Refreshed on show, since counts made while hidden skip the text update.
            if (showCounter)
                UpdateCounterText();
        }

        // Count pickable collected on F key press, only if less than total
        if (Input.GetKeyDown(KeyCode.F) && pickedCount < totalPickable)
        {
            pickedCount++;

            if (showCounter)
                UpdateCounterText();
        }
    }

    private void UpdateCounterText()
    {
        counterTMP.text = $"{pickedCount}/{totalPickable}";
    }
}
