using UnityEngine;
using TMPro;

/// <summary>
/// Counts the collected objects by number (1 to 3) and the time since the scene started.
/// </summary>
public class TimerAndCounter : MonoBehaviour
{
    public TextMeshProUGUI counterText;    // Counts of Butterfly, Ladybug and Spider
    public TextMeshProUGUI timerText;      // Time since the scene started

    private int[] collected = new int[3];
    private float timer;

    void Update()
    {
        timer += Time.deltaTime;
        timerText.text = "Time: " + Mathf.Floor(timer).ToString();
    }

    public void CollectObject(int objectNumber)
    {
        collected[objectNumber - 1]++;
        counterText.text = "Butterfly: " + collected[0] + "  Ladybug: " + collected[1] + "  Spider: " + collected[2];
    }
}
