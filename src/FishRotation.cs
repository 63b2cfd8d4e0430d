using UnityEngine;

public class FishRotation : MonoBehaviour
{
    public float rotationSpeedX = 30f; // Rotation speed on X-axis
    public float rotationSpeedZ = 20f; // Rotation speed on Z-axis

    void Update()
    {
        transform.Rotate(rotationSpeedX * Time.deltaTime, 0, rotationSpeedZ * Time.deltaTime);
    }
}
