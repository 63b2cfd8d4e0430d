/*
 * Acts as a time pickup. On player contact it adds timeReward seconds through
 * TimeController.AddTime, which ignores the reward once the timer is frozen, then removes the box
 * and its linked clock icon.
 */
using UnityEngine;

public class TimeRewardController : MonoBehaviour
{
    public TimeController timeController;
    public float timeReward = 15f;  // Amount of time to give player
    public GameObject timerIcon;     // The clock icon to destroy

    void OnTriggerEnter(Collider c)
    {
        if (c.gameObject.CompareTag("Player"))
        {
            timeController.AddTime(timeReward);
            Destroy(gameObject);  // Destroy reward box

            if (timerIcon != null)
            {
                Destroy(timerIcon); // Destroy clock icon as well
            }
        }
    }
}
