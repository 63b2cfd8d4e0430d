/*
 * Keeps the player's fish count, shows it in a text label and turns fish into extra timer seconds;
 * other scripts reach it through the static instance set in Awake.
 */
using UnityEngine;
using TMPro;

public class GameManager : MonoBehaviour
{
    public static GameManager instance; // Singleton instance
    public int fishCount = 0;
    public TMP_Text fishText;
    public TimeController timeController; // Reference to timer

    void Awake()
    {
        // Only the first instance to wake is stored, and a later copy stays in the scene but
        // cannot be reached through instance.
        if (instance == null) instance = this;
    }

    void Start()
    {
        if (timeController == null)
        {
            Debug.LogError("TimeController not found in the scene!");
        }

        UpdateFishUI();
    }

    public void AddFish(int amount)
    {
        fishCount += amount;
        UpdateFishUI();
    }

    public void ExchangeFishForTime(int fishToExchange)
    {
        if (fishCount >= fishToExchange)
        {
            fishCount -= fishToExchange;

            if (timeController != null)
            {
                // Example: exchanging 3 fish takes 3 from the count and adds 15 seconds.
                float timeToAdd = fishToExchange * 5; // 1 fish = 5 sec
                timeController.AddTime(timeToAdd);
                Debug.Log("Added " + timeToAdd + " seconds to the timer!");
            }
            else
            {
                Debug.LogError("TimeController is NULL! Cannot add time.");
            }

            UpdateFishUI();
        }
        else
        {
            Debug.LogWarning("Not enough fish to exchange!");
        }
    }

    void UpdateFishUI()
    {
        if (fishText != null)
        {
            fishText.text = "Fish: " + fishCount;
        }
    }
}
