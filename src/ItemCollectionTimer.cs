using UnityEngine;
using TMPro;
using UnityEngine.UI;

/// <summary>
/// Countdown round: T starts it, F counts items while it runs, R resets once all items are
/// collected.
/// </summary>
public class ItemCollectionTimer : MonoBehaviour
{
    public float timerDuration = 60f; // Set in inspector
    public int totalItems = 3;        // Set in inspector

    private float timer;
    private bool timerRunning = false;
    private int itemsCollected = 0;

    public GameObject uiPanel;             // UI panel for timer & message
    public TextMeshProUGUI timerText;      // TextMeshPro for timer
    public TextMeshProUGUI messageText;    // TextMeshPro for top message
    public Image gameOverImage;            // Game Over image UI

    private bool gameEnded = false;        // Flag for game end state

    void Start()
    {
        uiPanel.SetActive(false);   // Hide UI initially
    }

    void Update()
    {
        if (gameEnded)
        {
            // If game ended and player presses R, reset the game
            if (Input.GetKeyDown(KeyCode.R))
            {
                ResetGame();
            }
            // Once ended, only R is read; T and F are ignored until reset.
            return;
        }

        // Start timer when T pressed
        if (Input.GetKeyDown(KeyCode.T) && !timerRunning)
        {
            StartTimer();
        }

        // Update timer countdown
        if (timerRunning)
        {
            timer -= Time.deltaTime;
            // Ceil shows 0.2 seconds left as 1, so the display reaches 0 only when time runs out.
            timerText.text = "Time: " + Mathf.Ceil(timer).ToString();

            // Clamped to 0 and stopped; gameEnded stays false, so T can start a new round.
            if (timer <= 0)
            {
                timer = 0;
                timerRunning = false;
                OnTimerEnd();
            }
        }

        // Try to collect item when F pressed while timer running
        if (timerRunning && Input.GetKeyDown(KeyCode.F))
        {
            TryCollectItem();
        }
    }

    private void StartTimer()
    {
        timer = timerDuration;
        timerRunning = true;
        itemsCollected = 0;
        gameEnded = false;

        uiPanel.SetActive(true);
        messageText.text = "";         // Clear top message
        gameOverImage.gameObject.SetActive(false);  // Hide Game Over image
        Time.timeScale = 1f;           // Ensure game running speed is normal
    }

    private void TryCollectItem()
    {
        // Presses beyond totalItems add nothing.
        if (itemsCollected < totalItems)
        {
            itemsCollected++;
            Debug.Log("Item collected: " + itemsCollected + "/" + totalItems);

            if (itemsCollected >= totalItems)
            {
                OnAllItemsCollected();
            }
        }
    }

    private void OnTimerEnd()
    {
        if (itemsCollected < totalItems)
        {
            // Show game over image if not all items collected
            gameOverImage.gameObject.SetActive(true);
        }
    }

    private void OnAllItemsCollected()
    {
        timerRunning = false;
        gameEnded = true;

        // Show message and pause the game
        messageText.text = "Mňam! Děkuji! Zmáčkni R a zkus to znova.";
        // timeScale 0 makes deltaTime 0, so the countdown and physics stop; StartTimer and
        // ResetGame set it back to 1.
        Time.timeScale = 0f;
    }

    public void ResetGame()
    {
        Time.timeScale = 1f;
        gameEnded = false;
        timerRunning = false;
        itemsCollected = 0;

        messageText.text = "";
        gameOverImage.gameObject.SetActive(false);

        // Shows the full duration, 60 for the default.
        timerText.text = "Time: " + Mathf.Ceil(timerDuration).ToString();

        uiPanel.SetActive(false);
    }
}
