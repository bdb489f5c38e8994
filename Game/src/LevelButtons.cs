/*
 * Shows a level card with either a play or an unlock button, both sending levelNo to Menu, plus
 * its label, best score and stars from GameData. CheckLock redoes the whole refresh, including
 * SetStars.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class LevelButtons : MonoBehaviour {


	public GameObject playObj,unlockObj;

	public int levelNo;

	public GameObject[] stars; 
	
	public Text bestScoreTxt;
	public Text leveltext;

	void Start () {
		CheckLock();
		playObj.GetComponent<Button>().onClick.AddListener(()=>{ OnPlayClick(levelNo);});
		unlockObj.GetComponent<Button>().onClick.AddListener(()=>{ OnPlayClick(levelNo);});
	}
	
	                
	void OnPlayClick(int _levelNo){
		// Clicks do nothing when no Menu instance exists.
		if(Menu.instance){
			Menu.instance.OnLevelClick(_levelNo);
		}
		
	}


	public void CheckLock(){
	
		playObj.SetActive(false);
		unlockObj.SetActive(false);
		
		if(GameData.IsLevelUnLock(levelNo)){
			playObj.SetActive(true);
		}
		else {
			unlockObj.SetActive(true);
		}
		
		
		SetStars();
		
		
	}

	void SetStars(){
		leveltext.text="LEVEL-"+levelNo;
		

		bestScoreTxt.text=""+GameData.GetBestScoreOfLevel(levelNo);
		
		// Only a best score of exactly zero shows as "---"; a negative score is printed as is.
		if(GameData.GetBestScoreOfLevel(levelNo)==0){
			bestScoreTxt.text="---";
		}

        // All stars are hidden first so a rerun of CheckLock never leaves earlier stars lit.
        foreach (GameObject t in stars) t.SetActive(false);
	    for (int i=0;i<GameData.GetStarsOfLevel(levelNo);i++){
			  stars[i].SetActive(true);
		}

	}

	void Update () {
	
		
	}
}
