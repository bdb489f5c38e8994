/*
 * Flies this intro object to the main camera's pose, then hands counting to GameManager and
 * destroys itself. StartCounting must run after Start, because it reads the cached mainCamT.
 */
using UnityEngine;

public class IntroCam : MonoBehaviour {

	public Transform mainCamT;

	void Start(){
		
		mainCamT = GameObject.FindWithTag("MainCamera").transform;
		
		GetComponent<Camera>().enabled=false;
	}		
	
	
	 public void StartCounting(){
			
		
		// The Animator is stopped first so it no longer drives the transform while the tweens move
		// it.
		GetComponent<Animator>().enabled=false;
		
			iTween.MoveTo(gameObject,iTween.Hash("x",mainCamT.position.x,"y",mainCamT.transform.position.y,"z",mainCamT.transform.position.z,"time",1,"delay",0,"easetype","bounce","onComplete","OnTweenComplete","oncompletetarget",gameObject));
			iTween.RotateTo(gameObject,iTween.Hash("x",mainCamT.transform.eulerAngles.x,"y",mainCamT.transform.eulerAngles.y,"z",mainCamT.transform.eulerAngles.z,"easetype",iTween.EaseType.easeInOutSine,"speed",1.3f,"islocal",true));
	
	}	
	
	
	public void OnTweenComplete(){

		GameManager.instance.StartCounting();

		Destroy(gameObject);
	}
	
	void Update () {
		
	}
}
