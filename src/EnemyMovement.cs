/*
 * Drives a guard on the NavMesh through Patrol, Chase, Attack and Searching states. Sight is only
 * a distance test against detectionRange; Update reads it each frame and switches state through
 * TransitionToState, which also sets the agent's speed and stopping. Patrol cycles through the
 * children of patrolParent, and Searching walks those same points for a while before giving up.
 * Attack fires an animation trigger on a cooldown. The player loses time through MinusTime, called
 * by an attack box, and barrels override the destination with MoveToPosition.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;
using TMPro;

public class EnemyMovement : MonoBehaviour
{
    public Transform player;
    public Transform patrolParent; // Assign manually in Inspector
    private Transform[] patrolPoints;

    private NavMeshAgent agent;
    private Animator animator;

    public TextMeshProUGUI winTextObject; // "You Lose" UI Text

    public enum AIState { Idle, Patrol, Chase, Attack, Searching }
    public AIState currentState = AIState.Patrol;
    public float patrolSpeed = 6f;
    public float chaseSpeed = 6f;
    public float detectionRange = 20f;
    public float attackRange = 1.5f;
    public float attackCooldown = 2f;
    private float searchTime = 5f;
    
    private int patrolIndex = 0;
    private bool isAttacking = false;
    private float lastAttackTime = 0f;
    private bool playerInSight = false;
    private bool lostPlayer = false; // Track if AI has lost sight

    public TimeController timeController; // Reference to TimeController

    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        animator = GetComponent<Animator>();
        
        agent.acceleration = 20f;
        agent.angularSpeed = 360f;

        if (patrolParent == null)
        {
            // Falls back to a scene object named PatrolPoints; the ?. leaves patrolParent null if
            // no such object exists.
            patrolParent = GameObject.Find("PatrolPoints")?.transform;
        }

        if (patrolParent != null)
        {
            int childCount = patrolParent.childCount;
            patrolPoints = new Transform[childCount];

            for (int i = 0; i < childCount; i++)
            {
                patrolPoints[i] = patrolParent.GetChild(i);
            }
        }

        if (winTextObject == null)
        {
            winTextObject = GameObject.Find("WinText")?.GetComponent<TextMeshProUGUI>();
        }
        agent.acceleration = 1f;
        agent.angularSpeed = 100f;

        // When currentState is already Patrol, this returns at once, leaving the first destination
        // to Patrol() in Update.
        TransitionToState(AIState.Patrol);
    }

    void Update()
    {
        if (this == null || agent == null || player == null || !player.gameObject.activeInHierarchy)
            return;

        playerInSight = PlayerInSight();

        switch (currentState)
        {
            case AIState.Patrol:
                Patrol();
                // A coroutine starts on every frame the player is in range, and each one re-checks
                // after half a second; TransitionToState ignores the repeats once Chase is set.
                if (playerInSight) StartCoroutine(DelayedChase());
                break;

            // Attack is entered under attackRange but left only beyond attackRange + 1, so with
            // the defaults a distance between 1.5 and 2.5 keeps the current state and the guard
            // does not switch back and forth at the boundary.
            case AIState.Chase:
                ChasePlayer();
                if (!playerInSight)
                {
                    TransitionToState(AIState.Searching);
                }
                else if (Vector3.Distance(transform.position, player.position) < attackRange)
                {
                    TransitionToState(AIState.Attack);
                }
                break;

            case AIState.Searching:
                // SearchForPlayer, started once by TransitionToState, runs this state.
                break;

            case AIState.Attack:
                AttackPlayer();
                if (!playerInSight)
                {
                    TransitionToState(AIState.Searching);
                }
                else if (Vector3.Distance(transform.position, player.position) > attackRange + 1f)
                {
                    TransitionToState(AIState.Chase);
                }
                break;
        }
    }

    void TransitionToState(AIState newState)
    {
        if (currentState == newState) return;

        currentState = newState;

        switch (newState)
        {
            case AIState.Patrol:
                agent.speed = patrolSpeed;
                agent.isStopped = false;
                MoveToNextPatrol();
                break;

            case AIState.Chase:
                agent.speed = chaseSpeed;
                agent.isStopped = false;
                lostPlayer = false;
                break;

            case AIState.Searching:
                lostPlayer = true;
                StartCoroutine(SearchForPlayer());
                break;

            case AIState.Attack:
                // Halts the agent on entering Attack; AttackPlayer sets isStopped back to false
                // whenever it fires.
                agent.isStopped = true;
                break;
        }
    }

    void Patrol()
    {
        if (agent.remainingDistance <= agent.stoppingDistance && !agent.pathPending)
        {
            MoveToNextPatrol();
        }
    }

    IEnumerator DelayedChase()
    {
        yield return new WaitForSeconds(0.5f);
        if (PlayerInSight())
        {
            TransitionToState(AIState.Chase);
        }
    }

    void ChasePlayer()
    {
        agent.SetDestination(player.position);
        agent.speed = chaseSpeed;
        agent.isStopped = false;
    }

    IEnumerator SearchForPlayer()
    {
        Debug.Log("🔍 Searching for player...");
        float startTime = Time.time;

        // Each pass walks the agent to every patrol point in turn and waits for arrival, so one
        // pass can outlast searchTime. The 5 second limit and the sight check both run only
        // between passes.
        while (Time.time - startTime < searchTime)
        {
            if (playerInSight)
            {
                TransitionToState(AIState.Chase);
                yield break;
            }

            foreach (Transform point in patrolPoints)
            {
                agent.SetDestination(point.position);
                yield return new WaitUntil(() => agent.remainingDistance <= agent.stoppingDistance);
            }
        }

        Debug.Log("😞 Couldn't find player, returning to patrol.");
        TransitionToState(AIState.Patrol);
    }

    void AttackPlayer()
    {
        // Cooldown gate: with lastAttackTime 10 and attackCooldown 2, the next swing can fire at
        // 12.
        if (isAttacking || Time.time < lastAttackTime + attackCooldown) return;
        // FacePlayer is called only when a swing fires and turns only part of the way, so the
        // guard does not keep tracking the player between swings.
        FacePlayer();
        isAttacking = true;
        agent.isStopped = true;
        animator.SetTrigger("Attack");
        lastAttackTime = Time.time;
        isAttacking = false;
        agent.isStopped = false;
    }

void FacePlayer()
{
    if (player == null) return;

    Vector3 direction = (player.position - transform.position).normalized;
    direction.y = 0f; // Only rotate horizontally

    // A Slerp by deltaTime times 10 covers about a sixth of the remaining angle at 60 frames per
    // second.
    Quaternion lookRotation = Quaternion.LookRotation(direction);
    
    // Smooth rotation over time
    transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * 10f);
}

    public void MinusTime()
    {
        if (timeController != null)
        {
            timeController.MinusTime(20f); // Decrease time if colliding with AI
            Debug.Log("💥 AI Hit the Player! Time reduced by 20 seconds");
        }
    }

    bool PlayerInSight()
    {
        // Pure distance with no line-of-sight test: at the default 20, a player 19.9 units away
        // behind a wall still counts as seen.
        return Vector3.Distance(transform.position, player.position) < detectionRange;
    }

    void MoveToNextPatrol()
    {
        animator.SetBool("isMoving", true);
        // Needs at least one patrol point, since the modulo divides by the array length. With four
        // points the index runs 1, 2, 3, 0, so the first trip skips child 0.
        patrolIndex = (patrolIndex + 1) % patrolPoints.Length;
        agent.speed = patrolSpeed;
        agent.SetDestination(patrolPoints[patrolIndex].position);
    }

    void GameOver()
    {
        Debug.Log("💀 Game Over! The AI caught the player.");
        GetComponent<NavMeshAgent>().isStopped = true;
        GetComponent<NavMeshAgent>().velocity = Vector3.zero;
        enabled = false;

        if (winTextObject != null)
        {
            winTextObject.gameObject.SetActive(true);
            winTextObject.text = "You Lose!";
        }
        else
        {
            Debug.LogError("⚠️ WinTextObject not found! Make sure it's assigned in the Inspector.");
        }
    }

    /// <summary>
    /// Used as a lure by barrels. The destination holds only until the state logic sets another,
    /// which Chase does every frame and Patrol does on arrival.
    /// </summary>
    public void MoveToPosition(Vector3 targetPosition)
    {
        agent.isStopped = false;
        agent.SetDestination(targetPosition);
    }
}
