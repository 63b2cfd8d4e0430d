/*
 * Makes the object's emission glow pulse: Start turns on emission for its material, then each
 * frame Update moves a brightness factor up and down and sets glowColor times that factor as the
 * emission color.
 */
using UnityEngine;

public class FishGlow : MonoBehaviour
{
    public Color glowColor = Color.cyan;
    public float blinkSpeed = 1f;
    private float glowIntensity = 0.5f;
    private bool increasing = true;

    private Renderer rend;
    private Material fishMaterial;

    void Start()
    {
        rend = GetComponent<Renderer>();
        if (rend != null)
        {
            // Renderer.material gives this renderer its own material instance, so the pulse does
            // not change other objects that share the asset.
            fishMaterial = rend.material;
            fishMaterial.EnableKeyword("_EMISSION"); // Enable Glow Effect
        }
    }

    void Update()
    {
        if (fishMaterial != null)
        {
            // Smoothly increase and decrease glow intensity
            if (increasing)
            {
                glowIntensity += Time.deltaTime * blinkSpeed;
                // With blinkSpeed 1 the factor rises from 0.5 to 2 in about 1.5 seconds, so a full
                // pulse takes about 3 seconds.
                if (glowIntensity >= 2f) increasing = false;
            }
            else
            {
                glowIntensity -= Time.deltaTime * blinkSpeed;
                if (glowIntensity <= 0.5f) increasing = true;
            }

            // Apply glow effect
            fishMaterial.SetColor("_EmissionColor", glowColor * glowIntensity);
        }
    }
}
