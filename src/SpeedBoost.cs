/*
 * Pickup that, when the player enters its trigger, asks PlayerController to multiply forward and
 * animation speed for boostDuration seconds, plays a sound and disables itself.
 */
using UnityEngine;

public class SpeedBoost : MonoBehaviour
{
    public float boostMultiplier = 2f; // The higher the multiplier, the faster the cat becomes
    public float boostDuration = 1f;
    public AudioClip speedSound;

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            Debug.Log("SpeedBoost Collected!");

            // Get the PlayerController script
            PlayerController player = other.GetComponent<PlayerController>();
            if (player != null)
            {
                Debug.Log("Applying Speed Boost...");
                // With the default values speed doubles for 1 second, and if a boost is already
                // running PlayerController ignores the call, yet this pickup is still used up.
                player.SpeedBoost(boostMultiplier, boostDuration); // Apply effect
            }
            else
            {
                Debug.LogError("PlayerController script not found on Player!");
            }

            AudioSource audioSource = other.GetComponent<AudioSource>();
            if (audioSource != null && speedSound != null)
            {
                audioSource.PlayOneShot(speedSound); // Play sound
                Debug.Log("Speed boost sound played.");
            }

            gameObject.SetActive(false); // Hide object
        }
    }
}
