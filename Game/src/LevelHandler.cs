/*
 * Controls the AI cars in _AI as a group: giving them the current waypoint container, freezing
 * them and restarting them.
 */
using UnityEngine;

public class LevelHandler : MonoBehaviour {
	[HideInInspector]
	public RCC_AICarController[] _AI;
	
	[HideInInspector]
	public RCC_CarControllerV3 playerController;
	
	public RCC_AIWaypointsContainer currentWayPointsContainer;
	// Use this for initialization
	void Start () {
			
	}

	public void SetWayPoints(){
		foreach (RCC_AICarController t in _AI){
			t.waypointsContainer=currentWayPointsContainer;
            // Unparenting lets each car move in world space apart from the object that held it.
            t.transform.parent = null;
		}
	}

	public  void DisableAI(){
		foreach (RCC_AICarController t in _AI){
			t.maximumSpeed=0;
			
			t.enabled=false;
            // Zeroing velocity stops each car at once instead of letting it coast.
            t.GetComponent<Rigidbody>().velocity = Vector3.zero;
		}
	}
	
	public  void StartAI(){
		foreach (RCC_AICarController t in _AI){
			t.enabled=true;
			// Restores the speed cap that DisableAI set to zero.
			t.maximumSpeed=15;
		}
	}
	
	
	void Update () {

	}
}
