/*
 * Lets the player trade fish for time at a shop: each frame Update measures the distance to the
 * player and shows a hint while in range. On the E key it asks GameManager to exchange fish and
 * plays a sound.
 */
using UnityEngine;
using TMPro;

public class HypermarketShop : MonoBehaviour
{
    /// <summary>
    /// Number of fish spent on each E press, and GameManager turns each fish into 5 seconds, so a
    /// value of 2 costs 2 fish and adds 10 seconds.
    /// </summary>
    public int fishExchangeRate = 1; // 1 fish = 5 sec
    public float interactionRange = 2f;
    public TMP_Text hintText;    
    public AudioClip exchangeSound;
     private AudioSource audioSource;

    private Transform player;

    void Start()
    {
        // The player is looked up once, by the Player tag, and if none exists then, Update returns
        // early on every frame.
        FindPlayer();

        if (hintText != null)
        {
            hintText.gameObject.SetActive(false); // Hide hint text at the start
        }

        // Prevent NullReferenceException
        audioSource = GetComponent<AudioSource>();
        if (audioSource == null)
        {
            audioSource = gameObject.AddComponent<AudioSource>();
        }

    }

    void Update()
    {
        if (player == null) return;

        // Only a distance strictly smaller than interactionRange counts as in range.
        if (Vector3.Distance(transform.position, player.position) < interactionRange)
        {
            if (hintText != null)
            {
                hintText.gameObject.SetActive(true); // Show hint when near
            }

            if (Input.GetKeyDown(KeyCode.E) && GameManager.instance != null)
            {
                GameManager.instance.ExchangeFishForTime(fishExchangeRate);

                // Play sound safely
                if (exchangeSound != null && audioSource != null)
                {
                    audioSource.PlayOneShot(exchangeSound);
                }
                else
                {
                    Debug.LogWarning("Exchange sound not set or AudioSource missing!");
                }
            }
        }
        else
        {
            if (hintText != null)
            {
                hintText.gameObject.SetActive(false); // Hide hint when far
            }
        }
    }

    private void FindPlayer()
    {
        GameObject playerObj = GameObject.FindGameObjectWithTag("Player");
        if (playerObj != null)
        {
            player = playerObj.transform;
            Debug.Log("Player found again!");
        }
    }
}
