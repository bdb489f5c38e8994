using UnityEngine;

public class DestroyOnTime : MonoBehaviour 
{
 public float time;
 


	// Use this for initialization
	void Start () 
	{




      // Removes the whole GameObject time seconds after Start runs.
      Destroy(gameObject,time);
	
	}
	

}
