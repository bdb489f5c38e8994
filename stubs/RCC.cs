// Stand-in for the Realistic Car Controller asset (vehicle physics, not rebuilt here):
// its components hold just the fields that the game's scripts set and read.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
}

public class RCC_AICarController : MonoBehaviour
{
    public RCC_AIWaypointsContainer waypointsContainer;
    public float maximumSpeed;
    public int currentWaypoint;
    public int totalWaypointPassed;
}

public class RCC_AIWaypointsContainer : MonoBehaviour
{
}

public class RCC_Camera : MonoBehaviour
{
    public Transform playerCar;
}
