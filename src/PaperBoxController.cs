/*
 * Plays the box's own audio clip whenever the player bumps into it, with PlayOneShot at 1.5 volume
 * scale so repeated hits overlap instead of restarting the sound.
 */
using UnityEngine;

public class PaperBoxController : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    


    void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.CompareTag("Player"))
        {
            AudioSource audioSource = GetComponent<AudioSource>();
            if (audioSource != null && audioSource.clip != null)
            {
                audioSource.PlayOneShot(audioSource.clip, 1.5f);
            }
        }
    }
}
