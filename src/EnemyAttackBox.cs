/*
 * A trigger volume on a guard: when the player enters it, the EnemyMovement found on this object
 * or its parents takes time off the countdown through MinusTime.
 */
using UnityEngine;

public class EnemyAttackBox : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            EnemyMovement ai = GetComponentInParent<EnemyMovement>();
            if (ai != null)
            {
                ai.MinusTime();
            }
        }
    }
}
