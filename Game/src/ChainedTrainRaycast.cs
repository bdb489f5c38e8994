/*
 * Casts a forward ray each frame and sets the braking flag on the parent ChainedTrainMovement when
 * the ray hits an object with one of three names. A hit on the finish point also schedules level
 * completion four seconds later, but only once.
 */
using UnityEngine;

public class ChainedTrainRaycast : MonoBehaviour 
{
	private float dist;
	private bool isFinishCalled;
	
	// Use this for initialization
	void Start () 
	{
		dist = 50.0f;
	}

	void LevelComplete()
	{
		GameManager.instance.OnLevelCompleted();
	}
	
	// Update is called once per frame
	void Update () 
	{
		RaycastHit hit;
		Vector3 fwd = transform.TransformDirection(Vector3.forward) * dist;
		Debug.DrawRay(transform.position, fwd, Color.green);

		if (Physics.Raycast(transform.position, fwd, out hit,dist))
		{
			if(hit.collider.gameObject.name=="ChainedTrainStopper")
			{
				transform.GetComponentInParent<ChainedTrainMovement>().isBrake=true;
			}

			if(hit.collider.gameObject.name=="SignalExitCollider")
			{
				transform.GetComponentInParent<ChainedTrainMovement>().isBrake=true;
			}

			if(hit.collider.gameObject.name=="ChainedTrainFinishPoint" && !isFinishCalled)
			{
				transform.GetComponentInParent<ChainedTrainMovement>().isBrake=true;
				isFinishCalled = true;
				// Invoke finds the method by its name string, so LevelComplete must keep that
				// exact name.
				Invoke("LevelComplete",4.0f);
			}
		}
	}
}
