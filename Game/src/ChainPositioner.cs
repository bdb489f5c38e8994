using UnityEngine;

public class ChainPositioner : MonoBehaviour {
    public Transform fixTo;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Copies position only, every frame; rotation is left unchanged.
        transform.position = fixTo.position; 
	}
}
