/*
 * Keeps the camera at a fixed offset from the player, taken at Start, and follows in LateUpdate so
 * it uses the player's position after it has moved that frame.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public GameObject player;
    private Vector3 offset;

    void Start()
    {
        // Store the initial offset between camera and player
        offset = transform.position - player.transform.position;
    }

    void LateUpdate()
    {
        if (player != null)
        {
            // Keep the camera at the same offset
            transform.position = player.transform.position + offset;
        }
    }
}
