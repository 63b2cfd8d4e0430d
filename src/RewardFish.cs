/*
 * Collectible fish: when the player enters the trigger it adds fishValue to GameManager's count,
 * plays a pickup sound and disables itself so it cannot be collected again.
 */
using UnityEngine;
using TMPro;

public class RewardFish : MonoBehaviour
{
    public int fishValue = 1; // How many fish this object gives
    public AudioClip fishSound; // Sound effect when collected


    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player")) 
        {
            if (GameManager.instance != null)
            {
                GameManager.instance.AddFish(fishValue);
            }
            else
            {
                Debug.LogError("GameManager instance not found!");
            }

            // The sound plays on the player's AudioSource because this object is deactivated just
            // below, which would stop a source on it.
            AudioSource audioSource = other.GetComponent<AudioSource>();
            if (audioSource != null && fishSound != null)
            {
                audioSource.PlayOneShot(fishSound); // Play sound
            }
            else
            {
                Debug.LogError("No AudioSource found on Cat or no AudioClip assigned!");
            }

            gameObject.SetActive(false); // Hide fish
        }
    }
}
