/*
 * Turns a barrel into a one-time trap that the player sets off. Touching it spawns the effect
 * prefab, plays the barrel's clip, passes 3 to the player's ModifySpeed and removes the barrel.
 * Every object tagged Enemy is also sent toward the barrel's spot through
 * EnemyMovement.MoveToPosition.
 */
using UnityEngine;

public class DestructionBarrelController : MonoBehaviour
{
    public GameObject prefab;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
 
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            PlayerController playerController = other.GetComponent<PlayerController>();
            if (playerController != null)
            {
                Explode();
                playerController.ModifySpeed(3f); // Adjust as needed
                Debug.Log("Explosion!");
            }
            
        // Find all enemies and set them to go to the barrel's location
            GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
            // Enemies are lured even when the touching object has no PlayerController, because
            // this loop sits outside that check.
            foreach (GameObject enemy in enemies)
            {
                EnemyMovement enemyMovement = enemy.GetComponent<EnemyMovement>();
                if (enemyMovement != null)
                {
                    enemyMovement.MoveToPosition(transform.position);
                }
            }
        }
    }
    void Explode()
    {
        Debug.Log("Explosion!");
        AudioSource audioSource = GetComponent<AudioSource>();
        Instantiate(prefab, transform.position, transform.rotation);

        // PlayClipAtPoint plays from a temporary source at this spot, so the sound keeps going
        // after Destroy removes the barrel and its own AudioSource.
        AudioSource.PlayClipAtPoint(audioSource.clip, transform.position,2.5f);
        Destroy(gameObject);
    
        
    }

}
