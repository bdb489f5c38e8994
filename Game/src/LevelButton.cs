/*
 * Builds a level-select entry: Start adds a Button that sends levelNo to Menu, then SetLock fills
 * lock, stars, label and best score from GameData.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class LevelButton : MonoBehaviour {

	public GameObject lockObj;
	
	public Text levelText;
	public Text bestScoreTxt;
	public Text watchCountText;
	
	public int levelNo;
	
	public GameObject[]stars; 

	void Start () {
		// Deferred by 0.25 s rather than run in Start; SetLock reads
		// Menu.instance.watchCount_Level by levelNo.
		Invoke("SetLock", 0.25f);
		SetButtonEvent();
	}
	
	void SetButtonEvent(){
		gameObject.AddComponent<Button>();
		
		GetComponent<Button>().onClick.AddListener(()=>{ 
		
			OnLevelClick(levelNo);

			});
	}
	
	void OnLevelClick(int levNo){
		Menu.instance.OnLevelClick(levNo);
	}
	
	public void SetLock(){
		watchCountText.text="WATCH "+Menu.instance.watchCount_Level[levelNo]+"X TO";
		lockObj.SetActive(true);
        foreach (GameObject t in stars) t.SetActive(false);
	    if(GameData.IsLevelUnLock(levelNo)){
			lockObj.SetActive(false);
			
			// Shows the first N stars, where N is the level's star count, so stars must hold at
			// least N entries.
			for (int i=0;i<GameData.GetStarsOfLevel(levelNo);i++){ 
                stars[i].SetActive(true);
			}
			
		}
		
		// Pads one-digit numbers, so level 7 shows "Level 07" and level 12 shows "Level 12".
		if(levelNo<10)
			levelText.text="Level 0"+levelNo;
		else
			levelText.text="Level "+levelNo;
		
		
		if(GameData.GetBestScoreOfLevel(levelNo)<=0){
			bestScoreTxt.text="---";
		} else {
			bestScoreTxt.text=""+GameData.GetBestScoreOfLevel(levelNo);
		}
	}
	
	
}
