/*
 * At start, turns the chains array into a joint chain: each object gets a ConfigurableJoint linked
 * to the next object's Rigidbody. The objects are off while the joints are wired and are switched
 * back on afterwards.
 */
using UnityEngine;

public class CreatChain : MonoBehaviour {
	public GameObject[] chains;
	// Use this for initialization
	void Start () {
	AddConfigurableJoint();
	}
	
	void AddConfigurableJoint()
	{
		for(int i=0;i<chains.Length;i++)
		{
			Debug.Log("Adding");
			chains[i].gameObject.SetActive(false);
			chains[i].AddComponent<ConfigurableJoint>();
		}

	        for(int i=0;i<chains.Length;i++)
	        {
	    	    if(i==chains.Length-1)
	    		continue;

		         chains[i].GetComponent<ConfigurableJoint>().connectedBody=chains[i+1].GetComponent<Rigidbody>();
		    }

		foreach(GameObject g in chains)
		{
			g.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
