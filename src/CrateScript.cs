using UnityEngine;

public class CrateScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    // Call crate opening when player reach to the collider object
    private void OnTriggerEnter(Collider c) {
        Rigidbody rigBody = c.attachedRigidbody;
        PlayerController playerController = null;

        // Check if both the attachedRB and the PlayerController are not null
        if(rigBody != null){
            playerController = rigBody.gameObject.GetComponent<PlayerController>();
        }

        if(playerController != null)
        {
            Debug.Log("Crate opening");
            AudioSource audioOpen = GetComponent<AudioSource>();
            audioOpen.PlayOneShot(audioOpen.clip);

           
            Animator cratePanelOpen = GetComponent<Animator>();
            cratePanelOpen.SetBool("openCrate", true);
        }
    }
    
    // Call crate closing when player get away from the crate
    private void OnTriggerExit(Collider c) {
        Rigidbody rigBody = c.attachedRigidbody;
        PlayerController playerController = null;

        // Check if both the attachedRB and the PlayerController are not null
        if(rigBody != null){
            playerController = rigBody.gameObject.GetComponent<PlayerController>();
        }

        if(playerController != null)
        {
            Debug.Log("Crate closing");
            AudioSource audioClose = GetComponent<AudioSource>();
            audioClose.PlayOneShot(audioClose.clip);


            Animator cratePanelClose = GetComponent<Animator>();
            cratePanelClose.SetBool("openCrate", false);
        }
    }
}
