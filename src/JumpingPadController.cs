using UnityEngine;

public class JumpingPadController : MonoBehaviour
{
    public float jumpForce = 30;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    // Jumping force
    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            PlayerController player = other.GetComponent<PlayerController>();
            if (player != null)
            {
                player.jumpForce = 50; // Temporarily increase jump force
                Debug.Log("Jump force set to 50");
            }
        }
    }
    
    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            PlayerController player = other.GetComponent<PlayerController>();
            if (player != null)
            {
                AudioSource audioClose = GetComponent<AudioSource>();
                audioClose.PlayOneShot(audioClose.clip);

                player.jumpForce = 30; // Restore original jump force
                Debug.Log("Jump force reset to 30");
            }
        }
    }
}
