using UnityEngine;

public class TestAudio : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        AudioSource myAudioSource = GetComponent<AudioSource>();

        // Manually trigger play and confirm audioplay
        if (myAudioSource != null && myAudioSource.clip != null)
        {
            Debug.Log("Manually playing fish sound.");
            myAudioSource.Play();
        }
        else
        {
            Debug.LogError("No AudioSource or AudioClip found!");
        }
    }
}
