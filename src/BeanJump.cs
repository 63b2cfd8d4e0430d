/*
 * Makes a physics body hop on its own. While it touches a Ground-tagged object, it gets an upward
 * push of impulseForce every 2 to 5 seconds, and setting forceOn fires a single push of jumpForce.
 */
using UnityEngine;

public class BeanJump : MonoBehaviour
{
    public float jumpForce = 10f;
    public ForceMode mode = ForceMode.Impulse;
    public bool forceOn = false;
    public bool isGround = false;
    public float impulseForce = 10f; 



    Rigidbody body;

    private float jumpTime = 0;

    // Start is called before the first frame update
    void Start()
    {
        body = GetComponent<Rigidbody>();

        SetJumpTime();
    }

    void FixedUpdate()
    {
        if(forceOn) {
          body.AddForce(Vector3.up * jumpForce, mode);
          forceOn = false;
        }
        if(isGround && Time.time > jumpTime) {
            body.AddForce(Vector3.up * impulseForce, mode);
            SetJumpTime();
        }
    }

    void SetJumpTime() {
        // Picks the next hop time; at Time.time 10 the next hop falls between 12 and 15 seconds.
        jumpTime = Time.time + Random.Range(2f, 5f);
    }

    void OnCollisionEnter(Collision c){    
        if (c.gameObject.CompareTag("Ground")) {
            isGround = true;
        }
    }

    void OnCollisionExit(Collision c){    
        if (c.gameObject.CompareTag("Ground")) {
            isGround = false;
        }
    }
}
