using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.InputSystem;
using TMPro;

[RequireComponent(typeof(Animator), typeof(Rigidbody))]
public class PlayerController : MonoBehaviour
{
    public float speed = 1f;
    public float forwardMaxSpeed = 1f;
    public float turnMaxSpeed = 100f;
    private bool isGround = true;
    public float jumpForce = 30f;
    public TextMeshProUGUI hurtMessage;
    
    // Time lost message
    public TextMeshProUGUI timeLostMessage;
    
    // Win lose control
    public GameObject winTextObject;

    public AudioClip catJumpAudio;
    public AudioClip catfootStepsAudio;
    public AudioClip catScreamingAudio;

    private Rigidbody rbody;
    private float inputForward;
    private float inputTurn;
    private Animator anim;
    
    private const float rotateDuration = 0.4f;

    private AudioSource catJumpAS;
    private AudioSource catFootStepsAS;
    private AudioSource catScreamingAS;

    private float defaultForwardMaxSpeed;
    private bool isSpeedModified;
    
    private float lastJumpTime;
    
    private TimeController timeController;
    
    // Boost speed
    public bool isBoosted = false;

    private bool isJumping;

    private Coroutine hideTimeLostRoutine;
    private Coroutine speedModifierRoutine;

    // Start is called before the first frame update
    void Start()
    {
        rbody = GetComponent<Rigidbody>();
        anim = GetComponent<Animator>();
        
        AudioSource[] catAudios = GetComponents<AudioSource>();

        defaultForwardMaxSpeed = forwardMaxSpeed;
        
        timeController = FindObjectOfType<TimeController>();

        if (anim == null)
        {
            Debug.Log("Animator could not be found");
        }

        if (timeLostMessage == null)
        {
            GameObject timeLostObj = GameObject.Find("TimeLostText");
            timeLostMessage = timeLostObj?.GetComponent<TextMeshProUGUI>();
            if (timeLostMessage != null)
                timeLostMessage.gameObject.SetActive(false);
        }

        if (rbody == null)
        {
            Debug.Log("Rigid body could not be found");
        }

        if(catAudios.Length != 0)
        {
            catJumpAS = catAudios[0];
            if(catAudios.Length > 1) catFootStepsAS = catAudios[1];
        }

        // Player jump
        if(catJumpAS == null)
        {
            catJumpAS = gameObject.AddComponent<AudioSource>();
        }
        
        if(catFootStepsAS == null)
        {
            catFootStepsAS = gameObject.AddComponent<AudioSource>();
        }
        
        if(catScreamingAS == null)
        {
            catScreamingAS = gameObject.AddComponent<AudioSource>();
        }
    }

    void OnMove(InputValue moveValue)
    {
        // inputValue would be the value for the player horizontal and vertical direction
        Vector2 input = moveValue.Get<Vector2>();

        // Forward and backward
        inputForward = input.y;

        // Turning controller
        // Amount of rotation = Time x Direction x Max speed(Degree)
        inputTurn = input.x;
    }

    // Jump controller 
    void OnJump(InputValue jumpValue)
    {
        Debug.Log("Is ground " + isGround);
        
        // Check: cat is on the ground and not already jumping
        if (isGround && !isJumping) // on the ground to make sure once key "jump"
        {
            rbody.AddForce(Vector3.up * jumpForce, ForceMode.Impulse);
            
            // Add the jump sound effects when cat was performing jumping
            if(catJumpAudio != null)
            {
                catJumpAS.PlayOneShot(catJumpAudio);
            }
            
            isGround = false; // while character in the air, it has no time to reset the ground
            isJumping = true;
        }
    }

    private void FixedUpdate()
    {
        // Forward and backward direction = forward * horizontal * Speed
        float currentMaxSpeed = isBoosted || isSpeedModified ? forwardMaxSpeed : defaultForwardMaxSpeed; // Change to lower speed
        rbody.MovePosition(rbody.position + transform.forward * inputForward * Time.deltaTime * currentMaxSpeed);        
        
        // Turning direction
        rbody.MoveRotation(rbody.rotation * Quaternion.AngleAxis(inputTurn * Time.deltaTime * turnMaxSpeed, Vector3.up));

        // Set the animator speed for forward and backward movement
        // Set animation speed for running
        if (inputForward > 0)
        {
            anim.SetFloat("Speed", inputForward * (isBoosted? 1.5f : 1f));
        } // Don't do the running animation if the player playing backward
        else if (inputForward < 0)
        {
            anim.SetFloat("Speed", 0.39f);
        } // Set animation speed for turning the body 
        else
        {
            anim.SetFloat("Speed", Mathf.Abs(inputTurn) > 0.1f ? 0.3f : 0f);
        }

        // Prevent resetting speed if modified by an object      
        if (!isSpeedModified && !isBoosted)
        {
            forwardMaxSpeed = defaultForwardMaxSpeed; // Reset to default
        }
        
        // If the player was fell down (game over)
        if(transform.position.y < -2f)
        {
            HandlePlayerFalling();
        }
    }

    void Update()
    {
        if (isGround && inputForward > 0) // play the footstep audio when cat is walking
        {
            if(!catFootStepsAS.isPlaying)
            {
                // If boosted, increase footstep speed
                catFootStepsAS.pitch = isBoosted ? 1.2f : 0.85f; // The footstep sound is faster when the cat was speed boosted
                catFootStepsAS.clip = catfootStepsAudio;
                catFootStepsAS.volume = 0.5f;
                catFootStepsAS.Play();
            }
        }
        else
        {
            catFootStepsAS.Stop();
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("Ground"))
        {
            isGround = true;
            isJumping = false;

            return;
        }

        if (collision.gameObject.CompareTag("Enemy"))
        {
            // Call method to lose the game if touched a wall
            Debug.Log("💀 Player hit by JumpWall! Game Over.");
            HandlePlayerFalling();           

            return;
        }

        if (collision.gameObject.CompareTag("AIDog"))
        {
            if(timeController != null && timeController.TimeLeft <= 0)
            {
                return;
            }

            Debug.Log("💥 AI Dog attacked! Time reduced.");

            if (timeController != null)
            {
                timeController.MinusTime(20); // Directly reduce time
                ShowTimeLostMessage();

                // Check again time if countdown is 0
                if (timeController.TimeLeft <= 0)
                {
                    HandlePlayerFalling();
                }
            }
        }
    }

    void ShowTimeLostMessage()
    {
        if (timeLostMessage != null)
        {
            if (hideTimeLostRoutine != null) StopCoroutine(hideTimeLostRoutine); // Stop the coroutine just in case
            timeLostMessage.gameObject.SetActive(true);
            timeLostMessage.text = "You lost 20 seconds!";
            hideTimeLostRoutine = StartCoroutine(HideTimeLostText());
        }
    }

    IEnumerator HideTimeLostText()
    {
        yield return new WaitForSeconds(2f); // Wait 2 seconds before hiding

        timeLostMessage.gameObject.SetActive(false);
    }

    public void ModifySpeed(float duration)
    {
        if (speedModifierRoutine != null) StopCoroutine(speedModifierRoutine);
        speedModifierRoutine = StartCoroutine(SpeedModifier(duration)); // Call coroutine before the time ended 
    }
    
    IEnumerator SpeedModifier(float duration)
    {
        isSpeedModified = true;
        
        forwardMaxSpeed = 0.5f; // Reduce speed
        
        ShowHurtMessage(true); // Display hurt message
        
        // If there was already got an audio
        if(catScreamingAudio != null)
        {
            catScreamingAS.PlayOneShot(catScreamingAudio); // Play screaming
        }
        
        // Slowing down footsteps and animation
        float originalPitch = catFootStepsAS.pitch;
        catFootStepsAS.pitch = 0.2f; // Slower footsteps
        anim.speed = 0.5f; // Animator slower
        
        yield return new WaitForSeconds(duration); // Wait until countdown has reached to 0
        
        forwardMaxSpeed = defaultForwardMaxSpeed; // Restore speed

        ShowHurtMessage(false); // Hide hurt message
        
        catFootStepsAS.pitch = originalPitch; // Restore pitch sound
        anim.speed = 1f; // Restore animation
        
        isSpeedModified = false; // Restore the speed after the time is up
    }

    void ShowHurtMessage(bool isVisible)
    {
        if(hurtMessage != null)
        {
            hurtMessage.text = "You are hurt!";
            hurtMessage.gameObject.SetActive(isVisible);
        }
    }

    void OnCollisionStay(Collision collision)
    {
        if(collision.gameObject.CompareTag("Ground"))
        {
            isGround = true;
        }
    }

    private void HandlePlayerFalling()
    {
        Debug.Log("💀 Game Over! The player lost.");

        TimeController timeController = FindObjectOfType<TimeController>();
        if (timeController != null)
        {
            timeController.StopTimer();
        }
        else
        {
            Debug.LogError("TimeController not found in the scene");
        }
        
        // Deactivate the player
        gameObject.SetActive(false);
        
        // Display losing text on the screen "You lose!"
        if (winTextObject != null)
        {
            winTextObject.SetActive(true);
            
            // Update to game over text
            TMPro.TextMeshProUGUI winText = winTextObject.GetComponent<TMPro.TextMeshProUGUI>();
            if(winText != null)
            {
                winText.text = "You lose!";
            }
            else
            {
                Debug.LogError("⚠️ WinTextObject is missing a TextMeshProUGUI component!");
            }
        }
    }

    // Boost cat's speed
    public void SpeedBoost(float multiplier, float duration)
    {
        if (!isBoosted)
        {
            StartCoroutine(SpeedBoostEffect(multiplier, duration));
        }
    }

    IEnumerator SpeedBoostEffect(float multiplier, float duration)
    {
        isBoosted = true;
        float originalSpeed = forwardMaxSpeed;
        float originalAnimSpeed = anim.speed;
        
        // Modify the speed
        forwardMaxSpeed *= multiplier;
        anim.speed *= multiplier;

        Debug.Log("Speed Boosted! New Speed: " + forwardMaxSpeed);

        yield return new WaitForSeconds(duration);

        // Reset speed after the boost
        forwardMaxSpeed = originalSpeed;
        anim.speed = originalAnimSpeed;
        isBoosted = false;

        Debug.Log("Speed Reset! Back to: " + forwardMaxSpeed);
    }

}
