/*
 * Parents a tagged player to a pivot while it is inside the trigger so it rides along, keeping its
 * world pose, and leaving unparents it to the scene root.
 */
using UnityEngine;

public class PlatformCollisionNoScale : MonoBehaviour
{
    [SerializeField] private string playerTag = "Player";
    [SerializeField] private Transform noScalePivot;

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(playerTag))
        {
            other.transform.SetParent(noScalePivot, true);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag(playerTag))
        {
            other.transform.SetParent(null, true);
        }
    }
}
