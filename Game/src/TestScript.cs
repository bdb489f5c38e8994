using UnityEngine;

public class TestScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		RaycastHit hit;
		Vector3 fwd = transform.TransformDirection(Vector3.forward) * 10;
		Debug.DrawRay(transform.position, fwd, Color.green);
		
		// Casts along world forward up to 10 units; the drawn ray follows local forward.
		if (Physics.Raycast(transform.position, Vector3.forward, out hit, 10))
			print("Found an object - distance: " + hit.distance);
	}
}
