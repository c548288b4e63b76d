/*
 * Drives a traffic car around a loop of waypoints, taken from the children of wpp, with a
 * NavMeshAgent. Start places the car on the spawn waypoint and aims it at the next one. Update
 * moves the target on when the car gets close, and wraps to the first waypoint after the last.
 * Trigger callbacks stop and restart the agent and the wheel spinning when characters or other
 * traffic are near, through a flag shared by every instance.
 */
using UnityEngine;
using UnityEngine.AI;

public class NavMeshTrafficAI : MonoBehaviour
{


    //A reference to the Waypoint Collection (parent game object)
    public GameObject[] waypoints;

    /// <summary>
    /// Parent object whose children, in child order, become the waypoints at startup.
    /// </summary>
    public GameObject wpp;

    //An integer that determines the starting index for which Waypoint we want to go to
    public int spawnIndex;

    /// <summary>
    /// Index of the waypoint the agent is heading for; Update advances it and resets it to 0 after
    /// the end.
    /// </summary>
    public int nextWayPointIndex;
    private NavMeshAgent agent;
    void Start()
    {
        // Fills the existing array slot by slot, so waypoints must already hold at least as many
        // entries as wpp has children.
        for (int i = 0; i < wpp.transform.childCount; i++)
        {
            waypoints[i] = wpp.transform.GetChild(i).gameObject;
        }

        transform.position = waypoints[spawnIndex].transform.position;
        agent = this.gameObject.GetComponent<NavMeshAgent>();
        agent.enabled = true;

        // The first target is the waypoint after the spawn one, so spawnIndex must be below
        // waypoints.Length - 1.
        nextWayPointIndex = spawnIndex + 1;
        agent.SetDestination(waypoints[nextWayPointIndex].transform.position);

    }

    /// <summary>
    /// This flag is static, so when one car is stopped by a Player or Enemy, any other car touching
    /// Traffic stops too, until some car's trigger exit clears the flag.
    /// </summary>
    private static bool isStopedByCharacter = false;
    // Update is called once per frame
    void Update()
    {

        if (nextWayPointIndex < waypoints.Length)
        {
            float dist = Vector3.Distance(waypoints[nextWayPointIndex].transform.position, transform.position);
            // Being within 3 units counts as reached. With 5 waypoints, reaching index 4 makes the
            // index 5 and sets no destination; the next frame takes the else branch, resets to 0
            // and heads for waypoints[0].
            if (dist <= 3)
            {
                nextWayPointIndex++;
                // While the car is held its agent is off; OnTriggerExit sets the destination.
                if (nextWayPointIndex < waypoints.Length && agent.enabled)
                {
                    agent.SetDestination(waypoints[nextWayPointIndex].transform.position);
                }
            }
        }
        else
        {
            nextWayPointIndex = 0;
            if (agent.enabled)
            {
                agent.SetDestination(waypoints[nextWayPointIndex].transform.position);
            }
        }
    }



    void OnTriggerEnter(Collider other)
    {
    }

    void OnTriggerStay(Collider other)
    {
        // Cars tagged enemycar skip every stop and restart rule here and in OnTriggerExit.
        if (!this.gameObject.CompareTag("enemycar"))
        {
            if (other.gameObject.CompareTag("Player") || other.gameObject.CompareTag("Enemy"))
            {

                this.gameObject.GetComponent<NavMeshAgent>().enabled = false;
                isStopedByCharacter = true;
                SWSWheelRotation[] transformWheel = this.GetComponentsInChildren<SWSWheelRotation>();
                foreach (SWSWheelRotation child in transformWheel)
                {
                    child.enabled = false;

                }
            }
            else if (other.gameObject.CompareTag("Traffic"))
            {
                // Another traffic car stops this one only while the shared flag says some car is
                // held by a character.
                if (isStopedByCharacter)
                {
                    this.gameObject.GetComponent<NavMeshAgent>().enabled = false;
                    SWSWheelRotation[] transformWheel = this.GetComponentsInChildren<SWSWheelRotation>();
                    foreach (SWSWheelRotation child in transformWheel)
                    {
                        child.enabled = false;

                    }
                }

            }
        }

    }

    void OnTriggerExit(Collider other)
    {
        if (!this.gameObject.CompareTag("enemycar"))
        {
            if (other.gameObject.CompareTag("Player") || other.gameObject.CompareTag("Enemy") || other.gameObject.CompareTag("Traffic"))
            {

                // Any one of these tags leaving restarts the car, even if another is still inside;
                // OnTriggerStay then stops it again on the next physics step.
                this.gameObject.GetComponent<NavMeshAgent>().enabled = true;
                agent.SetDestination(waypoints[nextWayPointIndex].transform.position);
                isStopedByCharacter = false;
                SWSWheelRotation[] transformWheel = this.GetComponentsInChildren<SWSWheelRotation>();
                foreach (SWSWheelRotation child in transformWheel)
                {
                    child.enabled = true;

                }
            }
        }
    }

}
