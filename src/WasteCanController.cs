using UnityEngine;

public class WasteCanController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void OnTriggerEnter(Collider c)
    {
        if(c.attachedRigidbody != null && c.attachedRigidbody.gameObject.GetComponent<PlayerController>() != null)
        {
            Debug.Log("WasteCan Falling");
            AudioSource audioSource = GetComponent<AudioSource>();
            audioSource.PlayOneShot(audioSource.clip);
            GetComponent<Animator>().SetBool("isCollide", true);
        }
    }
}
