/*
 * The enemy picks a random waypoint on Awake, then every frame either chases the player across the
 * NavMesh or wanders between waypoints. It chases only while the player is within a distance
 * threshold and no collider in sightMask lies between them. The threshold depends on the
 * chasingPlayer flag from the last frame and on booksNearlyDone, which IncreaseChaseSpeed sets
 * together with the faster agent speed. ChasePlayer stores that flag and drives the running
 * animation.
 */
using UnityEngine;
using UnityEngine.AI;

public class Enemy : MonoBehaviour
{
    NavMeshAgent agent;
    public SphereCollider sphereCollision;
    public GameObject playerReference;
    public bool chasingPlayer;
    public LayerMask sightMask;
    
    private Animator animator;


    public Transform[] waypoints;
    int targetWaypoint;

    public float startChaseDist;
    public float escapeChaseDist;


    public float bookStartChaseDist;
    public float bookEscapeChaseDist;
    public bool booksNearlyDone;
    public float bookChaseSpeed;

    private void Awake() {
        animator = GetComponent<Animator>();
        // At least one waypoint is needed, because Update indexes waypoints with this value.
        targetWaypoint = UnityEngine.Random.Range(0,waypoints.Length);
    }
    void Start()
    {
        
        agent = GetComponent<NavMeshAgent>();
    }


    void Update()
    {

        bool playerSighted = CheckSight();
        float distance = (transform.position - playerReference.transform.position).magnitude;
        // Using the escape distance once chasing starts gives hysteresis: with a start distance of
        // 10 and an escape distance of 15, a player at 12 is not picked up but stays chased.
        float currentChaseDist = startChaseDist;
        if (booksNearlyDone) {
            currentChaseDist = bookStartChaseDist;
        }
        if (chasingPlayer) {
            currentChaseDist = escapeChaseDist;
            if (booksNearlyDone) {
                currentChaseDist = bookEscapeChaseDist;
            }
        }

        if (distance < currentChaseDist && playerSighted ) {
            agent.SetDestination(playerReference.transform.position);
            this.ChasePlayer(true);
        }
        else {
            agent.SetDestination(waypoints[targetWaypoint].position);
        
            // Within 1 unit of the waypoint a new random one is picked, and it can be the same
            // waypoint again.
            if ((transform.position - waypoints[targetWaypoint].position).magnitude <= 1.0f) {
                targetWaypoint = UnityEngine.Random.Range(0,waypoints.Length);
                agent.SetDestination(waypoints[targetWaypoint].position);
            }
            this.ChasePlayer(false);
        }
    }


    private bool CheckSight() {
        // The line ends 1 unit above the player's position, and any hit on the mask counts as
        // blocked.
        bool hit = Physics.Linecast(transform.position, playerReference.transform.position + new Vector3(0,1.0f,0), out RaycastHit hitInfo,sightMask);
        Debug.Log("hit: " + hit.ToString());
        if (hit) {
            Debug.Log("hitInfo.collider.name: " + hitInfo.collider.name);
        }
        return !hit;
    }

    private void ChasePlayer(bool chasing) {
        this.chasingPlayer = chasing;
        // Sight is tested again here, so running also needs a clear line at this moment.
        animator.SetBool("running", chasing && this.CheckSight());
    }

    public void IncreaseChaseSpeed() {
        agent.speed = bookChaseSpeed;
        booksNearlyDone = true;
    }
}
