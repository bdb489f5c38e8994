/*
 * Controls the race cars: it can stop the player car and every AI car, and it can move the AI cars
 * to a waypoint after a 2 s delay.
 */
using UnityEngine;

public class PlayerAndAISet : MonoBehaviour
{
  public RCC_AICarController[] _AI;
  public RCC_CarControllerV3 playerController;
  int wayPoint_AI;

  public void DisableControls()
  {
    foreach (RCC_AICarController a in _AI)
    {
	  // Turns off both the car controller and the AI controller, so the AI car can neither steer
	  // itself nor be driven.
	  a.GetComponent<RCC_CarControllerV3>().enabled=false;
      a.enabled = false;
    }
    playerController.enabled = false;
  }

  public void SetWayPoints(int currentPoint)
  {
    wayPoint_AI = currentPoint;
    // The index is stored first because Invoke cannot pass arguments to SetWayPoint.
    Invoke("SetWayPoint", 2f);
  }

  public void SaveWayPoint()
  {
    foreach (RCC_AICarController a in _AI)
    {
      // Every AI car writes to the same static field, so the value kept is the last AI car's
      // waypoint.
      GameManager.aiWayPoint = a.currentWaypoint;
      Debug.Log("Way Point Saved "+a.currentWaypoint);
    }
  }

  void SetWayPoint()
  {
    foreach (RCC_AICarController a in _AI)
    {
      Debug.Log("Setting way point "+wayPoint_AI);
      // Each AI car starts two waypoints past the saved one. For example, a saved 5 puts
      // currentWaypoint and totalWaypointPassed at 7.
      a.currentWaypoint = (wayPoint_AI + 2);
      a.totalWaypointPassed= (wayPoint_AI + 2);
    }
  }

}
