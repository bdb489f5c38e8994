/*
 * Runs one play session in the InGame scene: it turns on the chosen car and level from GameData,
 * shows a countdown, starts the AI, and then drives the pause, fail, save-me, completion and bonus
 * pages. currentPage and isPageThere hold the page state; they keep a second end page from opening
 * and let HandleBackEvent close whichever page is showing. Ads, leaderboards and rewarded videos
 * are called through JAllCalls.instance only when it exists, and video results come back through
 * OnCallBackVideo, which acts on rewardType. savePosition and saveRotation are static, so they
 * last across a scene reload, and LoadContent puts the car there when savePosition is not zero.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, not Awake; FinishZone and ChainedTrainRaycast reach this manager through
    /// it.
    /// </summary>
    public static GameManager instance;
    public LevelHandler[] _LevelsHandler;
    //--------------Audio/-----------
    public AudioSource starAudio;

    private RCC_Camera rcc_Cam;
    public PlayerAndAISet[] playerAndAISet;

    //------------Save Position---------------
    public static Vector3 savePosition = Vector3.zero;
    /// <summary>
    /// Goes with savePosition and is read only while savePosition is not zero.
    /// </summary>
    public static Quaternion saveRotation;
    /// <summary>
    /// Passed to SetWayPoints when a saved position is restored in LoadContent.
    /// </summary>
    public static int aiWayPoint;

    //----------------Sky Material----------------
    public Material[] skyBox;
    
    /// <summary>
    /// Not null while ZeroOutUpDownSlider is running, so OnStop runs at most one at a time.
    /// </summary>
    private Coroutine zeroRoutine;
    public AudioSource chainBreak;
    public AudioSource pageBg;
    private AudioSource bgSound;

    /// <summary>
    /// Read from GameData once in LoadContent and used as the index into _LevelsHandler.
    /// </summary>
    private int currentLevel;

    /// <summary>
    /// Makes StartCounting start the countdown coroutine only once.
    /// </summary>
    private bool isLoadedCounting;

    public GameObject[] coutingImage;

    public Image[] inGameImages;
    public GameObject[] inGameContent;

    public GameObject pausePage;

    /// <summary>
    /// Set when a fail, save-me or completion page opens; it blocks the other end-of-level handlers
    /// and the Escape key in Update.
    /// </summary>
    private bool isPageThere;
    //---------------------For Level Failed----------------
    public GameObject levelFailedPage;
    public Image filedBar_Failed;
    public RectTransform arrow_Failed;

    public GameObject saveMeObj;

    public GameObject camObj;
    public GameObject groundObj;

    /// <summary>
    /// Set when the save-me page scales in; from then on SaveWayPointAi keeps the position saved
    /// before the crash and OnLevelCompleted does nothing.
    /// </summary>
    private bool isInSavePage;

    //----------------For Level Complete----------------
    public GameObject levelcompletePage;
    public GameObject levelBonusObj;
    public Text coinsEarnTxt;
    /// <summary>
    /// Set by FinishZone; after the finish, OnLevelFailed, OnLevelFailedByCrash and OnJainBreaked
    /// return at once.
    /// </summary>
    public bool isFinishZone;

    public GameObject helpPage;

    public Text scoreTxt;
    public Text totalScoreTxt;
    private int score;
    private int totalScore;

    /// <summary>
    /// Time.time when Start ran; SetScore measures the finish time from it.
    /// </summary>
    private float startTime;

    /// <summary>
    /// True only when this completion unlocked a level that was still locked; OnNextCom then shows
    /// the bonus page instead of the menu.
    /// </summary>
    private bool canshowLevelReward;

    public GameObject loadingPage;

    public FeatureStep step;

    public Slider updownSlider;

    public GameObject rotateObj;

    /// <summary>
    /// Names the reward a rewarded video grants; it is set before GiveRewards and read by
    /// OnCallBackVideo.
    /// </summary>
    private string rewardType;

    public GameObject freecredit_LS;
	public GameObject youtubeSubs_LS;

    /// <summary>
    /// Name of the open page ("Paused", "LevelCompleted", "LevelFailed" or "LevelBonus"), or empty;
    /// HandleBackEvent acts on it.
    /// </summary>
    private string currentPage = string.Empty;
    /// <summary>
    /// Shortest gap in seconds between clicks that IsClickable accepts.
    /// </summary>
    private float clickdelay = 0.25f;

    private float clickTime;

    void Awake()
    {
        SetAvailablityList();
        CheckBgMusic();
        SetSkybox();
    }

    void SetSkybox()
    {
        // The saved level number is used directly as the index, so skyBox must be longer than the
        // highest saved level.
        RenderSettings.skybox = skyBox[GameData.GetLevel()];
    }
    // Use this for initialization
    void Start()
    {
        // Multiplayer always plays level 6 with car 1, written to GameData before LoadContent
        // reads them.
        if(Menu.isMultiplayer)
        {
            GameData.SetLevel(6);
            GameData.SetCurrentPlayerTo(1);
        }
        startTime = Time.time;
        HideBanner();
        HideGPlus();
        instance = this;
        HideInGameContent();
        // LoadContent places the car and level at once; the in-game content appears after 3
        // seconds and the AI starts after 7. The countdown images from LoadCount appear at seconds
        // 3, 4, 5 and 6. Invoke and WaitForSeconds both use scaled time, so while ShowHelp holds
        // timeScale at 0 the whole sequence waits.
        LoadContent();
        Invoke("StartLevel", 7);
        Invoke("ShowInGameContent", 3);

        // Every change of the slider tilts rotateObj again through SetRotationOfPlane.
        updownSlider.onValueChanged.AddListener((float a) =>
        {
            SetRotationOfPlane();
        });

        StartCounting();
        ShowHelp();
    }

    public void OnStop()
    {
        // Starts easing only when the slider is above zero and no easing is already running.
        if (updownSlider.value > 0 && zeroRoutine == null)
            zeroRoutine = StartCoroutine(ZeroOutUpDownSlider());
    }

    /// <summary>
    /// Moves the slider down by 0.1 ten times, 0.01 s apart, and skips a step once the value is no
    /// longer above zero. For example, 0.35 becomes 0.25, 0.15, 0.05, and then the Slider clamps
    /// the next value to its minimum.
    /// </summary>
    IEnumerator ZeroOutUpDownSlider()
    {
        yield return new WaitForSeconds(0.0f);
        for (int i = 0; i < 10; i++)
        {
            yield return new WaitForSeconds(0.01f);

            if (updownSlider.value > 0)
            {
                updownSlider.value -= 0.1f;
            }
        }
        zeroRoutine = null;
    }
    public void CheckBgMusic()
    {
        // bgSound is the AudioSource on this object; music plays only when the "Music" pref is
        // exactly "On".
        bgSound = GetComponent<AudioSource>();

        if (PlayerPrefs.GetString("Music") == "On")
            bgSound.enabled = true;
        else
            bgSound.enabled = false;
    }
    /// <summary>
    /// Turns on the selected car's PlayerAndAISet and the current level's LevelHandler, gives the
    /// level that set's AI and player controller, and has the camera follow the player. If
    /// savePosition is not zero, the car is first moved to the saved pose and its waypoint
    /// restored; savePosition is then cleared, so only one reload uses it.
    /// </summary>
    public void LoadContent()
    {
        currentLevel = GameData.GetLevel();
        Debug.Log(currentLevel+" Current Level");
        int carNo = GameData.GetCurrentPlayer();
        Debug.Log(carNo + " Current Car");
        if (savePosition != Vector3.zero)
        {
            playerAndAISet[carNo].transform.position = savePosition;
            playerAndAISet[carNo].transform.rotation = saveRotation;
            playerAndAISet[carNo].gameObject.SetActive(true);
            playerAndAISet[carNo].SetWayPoints(aiWayPoint);
            savePosition = Vector3.zero;
        }


        // Runs for both fresh and restored starts; in a restore the branch above has already
        // turned the set on.
        playerAndAISet[carNo].gameObject.SetActive(true);
        _LevelsHandler[currentLevel].gameObject.SetActive(true);

        _LevelsHandler[currentLevel]._AI = playerAndAISet[carNo]._AI;

        _LevelsHandler[currentLevel].playerController = playerAndAISet[carNo].playerController;
        _LevelsHandler[currentLevel].SetWayPoints();
        // The RCC_Camera found in the scene follows the level's player controller.
        rcc_Cam = FindObjectOfType<RCC_Camera>();

        rcc_Cam.playerCar = _LevelsHandler[currentLevel].playerController.transform;
    }

    /// <summary>
    /// Records a checkpoint pose for a later save-me reload and asks the car set to save its
    /// waypoint. Once the save-me page is up it does nothing, so the pose from before the crash is
    /// kept.
    /// </summary>
    public void SaveWayPointAi(Transform t)
    {
        if (isInSavePage)
            return;

        savePosition = t.position;
        saveRotation = t.rotation;
        int carNo = GameData.GetCurrentPlayer();
        playerAndAISet[carNo].SaveWayPoint();
    }

    public void StartCounting()
    {
        if (isLoadedCounting)
            return;
        isLoadedCounting = true;
        StartCoroutine(LoadCount());
    }
    IEnumerator LoadCount()
    {
        yield return new WaitForSeconds(3);
        coutingImage[0].SetActive(true);

        yield return new WaitForSeconds(1);
        coutingImage[1].SetActive(true);

        yield return new WaitForSeconds(1);
        coutingImage[2].SetActive(true);

        yield return new WaitForSeconds(1);
        coutingImage[3].SetActive(true);

    }
    void StartLevel()
    {
        _LevelsHandler[currentLevel].StartAI();
    }

    public void Retry()
    {
        // Reloads the active scene by name with the legacy Application.LoadLevel API.
        Application.LoadLevel(Application.loadedLevelName);
    }


    void HideInGameContent()
    {
        foreach (GameObject g in inGameContent)
        {
            g.SetActive(false);
        }

        foreach (Image g in inGameImages)
        {
            g.enabled = false;
        }
    }

    void ShowInGameContent()
    {
        foreach (GameObject g in inGameContent)
        {
            g.SetActive(true);
        }

        foreach (Image g in inGameImages)
        {
            g.enabled = true;
        }
    }
    #region UI Callbacks


    /// <summary>
    /// Freezes play by setting timeScale and the listener volume to 0; HidePausePage sets both back
    /// to 1.
    /// </summary>
    public void ShowPausePage()
    {
        if (JAllCalls.instance)
        {
            JAllCalls.instance.ShowExitPage2();
		}
		ShowAdAt("levelpas",0,0);
        currentPage = "Paused";
        Time.timeScale = 0;
        AudioListener.volume = 0;
        HideInGameContent();
        pausePage.SetActive(true);
        ShowBanner();
    }
    public void HidePausePage()
    {
        if (JAllCalls.instance)
        {
            JAllCalls.instance.HideAll();
        }

        pausePage.SetActive(false);
        Time.timeScale = 1;
        AudioListener.volume = 1;
        ShowInGameContent();
        HideBanner();
    }

    public void OnResume()
    {
        if (!IsClickable())
            return;
        currentPage = string.Empty;
        Time.timeScale = 1;
        HidePausePage();
    }
    /// <summary>
    /// Clears savePosition first, so the reload starts at the beginning of the level and not at the
    /// last checkpoint.
    /// </summary>
    public void OnRetry()
    {
        if (!IsClickable())
            return;
        savePosition = Vector3.zero;
        Time.timeScale = 1;

        HandleBackEvent();

        StartCoroutine(LoadGameAgain());
        AudioListener.volume = 1;
        HideInGameContent();
    }

    /// <summary>
    /// Closes whichever page currentPage names, then clears currentPage; an empty or unknown name
    /// closes nothing.
    /// </summary>
    void HandleBackEvent()
    {
        if (!IsClickable())
            return;
        switch (currentPage)
        {
            case "Paused":
                HidePausePage();
                Time.timeScale = 1;
                break;
            case "LevelCompleted":
                DeTweenLevelCompleted();
                break;
            case "LevelFailed":
                DeTweenLevelFailed();
                break;
            case "LevelBonus":
                DeTweenLevelBonus();
                break;
        }
        currentPage = string.Empty;
    }

    public void OnHome()
    {
        AudioListener.volume = 1;
        HandleBackEvent();
        StartCoroutine(LoadMenu());
        HideInGameContent();
    }

    //----------------SaveMe----------------

    void TweenSaveMe()
    {
        isInSavePage = true;
        // Pages open by scaling from 0 to 1 with iTween and close by scaling back to 0; their
        // objects stay active throughout.
        iTween.ScaleTo(saveMeObj.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.45f, "delay", 0, "easetype", iTween.EaseType.spring));
    }

    void DeTweenSaveMe()
    {
        iTween.ScaleTo(saveMeObj.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.45f, "delay", 0, "easetype", iTween.EaseType.spring));
    }

    void TweenLevelFailed()
    {
        ChangeToPageBg();
        // ShowCBanner is called by name half a second later.
        Invoke("ShowCBanner", 0.5f);
		ShowAdAt ("levelfail",1,1);
        HideInGameContent();
        currentPage = "LevelFailed";
        iTween.ScaleTo(levelFailedPage.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.45f, "delay", 0, "easetype", iTween.EaseType.spring));
    }
    void DeTweenLevelFailed()
    {
        iTween.ScaleTo(levelFailedPage.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.45f, "delay", 0, "easetype", iTween.EaseType.easeInBack));
    }

    /// <summary>
    /// Does nothing if an end page is already showing or the finish was reached.
    /// </summary>
    public void OnLevelFailed()
    {
        if (isPageThere || isFinishZone)
            return;
        
        DisableControlOfPlanes();
        isPageThere = true;
        TweenLevelFailed();
    }
    /// <summary>
    /// Skips those checks because OnCloseSaveMe cleared isPageThere just before it scheduled this
    /// call.
    /// </summary>
    public void FailedBySaveMe()
    {
        DisableControlOfPlanes();
        isPageThere = true;
        TweenLevelFailed();
    }

    /// <summary>
    /// Unparents the camera so it stays where it is, hides the ground object and turns off the
    /// current car's controls.
    /// </summary>
    void DisableControlOfPlanes()
    {
        camObj.transform.parent = null;
        groundObj.SetActive(false);
        
        int currentPlayer = GameData.GetCurrentPlayer();
        playerAndAISet[currentPlayer].DisableControls();

    }

    /// <summary>
    /// Switches from game music to page music, but only when music is on.
    /// </summary>
    void ChangeToPageBg()
    {
        if (PlayerPrefs.GetString("Music") == "On")
        {
            bgSound.enabled = false;
            pageBg.enabled = true;
        }
    }
    /// <summary>
    /// The crash sound plays before the check below, so a repeated crash still makes the sound.
    /// Otherwise controls are turned off and the save-me page opens two seconds later.
    /// </summary>
    public void OnLevelFailedByCrash()
    {
        if(PlayerPrefs.GetString("Sound") == "On")
            chainBreak.Play();

        Debug.Log("Sphared");
        if (isPageThere || isFinishZone)
            return;
        
        isPageThere = true;
        DisableControlOfPlanes();
        Invoke("TweenSaveMe", 2);
    }

    /// <summary>
    /// Declining save-me drops the checkpoint and turns the crash into a normal failure: the
    /// save-me page shrinks and the failed page opens two seconds later.
    /// </summary>
    public void OnCloseSaveMe()
    {
        savePosition = Vector3.zero;
        isPageThere = false;
        DeTweenSaveMe();
        Invoke("FailedBySaveMe", 2);
    }

    /// <summary>
    /// Asks for a rewarded video; success comes back through OnCallBackVideo with rewardType
    /// "SaveMe". In the editor the callback runs at once.
    /// </summary>
    public void OnContinueWithSaveMe()
    {
        rewardType = "SaveMe";
        if (JAllCalls.instance)
            JAllCalls.instance.GiveRewards();
        if (Application.isEditor)
            OnCallBackVideo();
        
    }

    /// <summary>
    /// Unlike OnLevelFailedByCrash, it does not set isPageThere or turn off controls, and it plays
    /// the sound only after the check.
    /// </summary>
    public void OnJainBreaked()
    {

        if (isPageThere || isFinishZone)
            return;
        chainBreak.Play();

        Invoke("TweenSaveMe", 2);
    }
    //------------------Level Completed---------------

    void TweenLevelCompleted()
    {
        ChangeToPageBg();
        ShowAdAt("levelcom",1.25f,1.25f);
        currentPage = "LevelCompleted";
        HideInGameContent();
        

        iTween.ScaleTo(levelcompletePage.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.45f, "delay", 0, "easetype", iTween.EaseType.spring));
    }

    void DeTweenLevelCompleted()
    {
        iTween.ScaleTo(levelcompletePage.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.45f, "delay", 0, "easetype", iTween.EaseType.easeInBack));
    }

    void TweenLevelBonus()
    {
        if (JAllCalls.instance)
        {
            JAllCalls.instance.ShowExitPage2();
        }
        currentPage = "LevelBonus";
        // The bonus is half the level score, the amount OnClaimLevelReward adds; a score of 1600
        // shows 800.
        coinsEarnTxt.text = string.Empty + (score / 2);
        iTween.ScaleTo(levelBonusObj.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.45f, "delay", 0, "easetype", iTween.EaseType.spring));
    }
    void DeTweenLevelBonus()
    {
        if (JAllCalls.instance)
        {
            JAllCalls.instance.HideAll();
        }
        iTween.ScaleTo(levelBonusObj.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.45f, "delay", 0, "easetype", iTween.EaseType.easeInBack));
    }
    public void DisableAI()
    {
        _LevelsHandler[currentLevel].DisableAI();
    }
    /// <summary>
    /// Does nothing if an end page is showing or save-me was ever shown. SetScore reads the
    /// finished level before UnlockLevel moves the saved level on, and UnlockAch reads it
    /// afterwards: after level 1 the saved level is 2, so UnlockAch takes case 2.
    /// </summary>
    public void OnLevelCompleted()
    {
        if (isPageThere || isInSavePage)
            return;

        saveMeObj.SetActive(false);
        isPageThere = true;
        TweenLevelCompleted();
        SetScore();
        Invoke("ShowCBanner", 0.5f);
        UnlockLevel();
        UnlockAch();
        // SubmitScore runs 0.25 s later with the totalScore that SetScore has just stored.
        Invoke("SubmitScore", 0.25f);
    }
    void ShowHelp()
    {
        // On level 1 the help page opens and time stays frozen until OnCloseHelp.
        if (GameData.GetLevel() == 1)
        {
            helpPage.SetActive(true);
            Time.timeScale = 0;
        }
    }

    public void OnCloseHelp()
    {
        helpPage.SetActive(false);
        Time.timeScale = 1;
    }
    /// <summary>
    /// Always saves three stars, then scores by the time since Start: up to 30 s gives 800 times
    /// the level number, up to 60 s gives 500, and later gives 250. For example, level 4 finished
    /// in 45 s scores 2000. The best score is replaced on a tie or a higher score, and the score is
    /// added to the TotalScore pref.
    /// </summary>
    void SetScore()
    {

        GameData.SetStarsOfLevel(GameData.GetLevel(), 3);
        // Time.time is scaled, so time spent paused or on the help page does not count, but the
        // countdown before the AI starts does.
        if(Time.time <= startTime + 30)
        {
             score = 800 * GameData.GetLevel();
             
        }
        else if (Time.time <= startTime + 60)
        {
            score = 500 * GameData.GetLevel();
            
        }
        else
        {
            score = 250 * GameData.GetLevel();
            
        }

        scoreTxt.text = string.Empty + score;
        if(score >= GameData.GetBestScoreOfLevel(GameData.GetLevel()))
        {
            GameData.SetBestScoreOfLevel(GameData.GetLevel(), score);
        }
        PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore")+score);
        totalScore = PlayerPrefs.GetInt("TotalScore");
        totalScoreTxt.text = string.Empty + (totalScore);
    }

    /// <summary>
    /// Skipped in multiplayer. Marks the next level unlocked and makes it the saved level;
    /// canshowLevelReward is set only if that level was locked before, so replaying an earlier
    /// level gives no bonus page.
    /// </summary>
    void UnlockLevel()
    {
        if (Menu.isMultiplayer)
            return;
        int nextLevel = GameData.GetLevel() + 1;
        if(GameData.IsLevelUnLock(nextLevel) == false)
        {
            canshowLevelReward = true;
        }
        GameData.SetLevelLockTo("true", nextLevel);
        GameData.SetLevel(nextLevel);
    }

    void UnlockAch()
    {
        if (!JAllCalls.instance)
            return;
        // Saved levels 1, 2, 8, 10 and 15 unlock achievements 1 to 5; any other level number
        // unlocks nothing.
        switch(GameData.GetLevel())
        {
            case 1:
                JAllCalls.instance.UnlockAchivments(1);
                break;
            case 2:
                JAllCalls.instance.UnlockAchivments(2);
                break;
            case 8:
                JAllCalls.instance.UnlockAchivments(3);
                break;
            case 10:
                JAllCalls.instance.UnlockAchivments(4);
                break;
            case 15:
                JAllCalls.instance.UnlockAchivments(5);
                break;

        }
    }
    void SubmitScore()
    {
        if(JAllCalls.instance)
        {
            JAllCalls.instance.SubmitScore(totalScore);
        }
    }
    public void OnMoreGames()
    {
        if(JAllCalls.instance)
        {
            JAllCalls.instance.ShowMoreGames();
        }
    }
    public void OnLeaderBoard()
    {
        if(JAllCalls.instance)
        {
            JAllCalls.instance.ShowLeaderboard();
        }
    }
    public void OnAchievements()
    {
        if(JAllCalls.instance)
        {
            JAllCalls.instance.ShowAchivements();
        }
    }
    /// <summary>
    /// Lights the loading dots one every 0.1 s, so 10 dots take about 1 s, then clears savePosition
    /// and loads the Menu scene.
    /// </summary>
    IEnumerator LoadMenu()
    {
        
        ShowGPlus();
        ShowBanner();
        HideInGameContent();
        loadingPage.SetActive(true);
        if (JAllCalls.instance)
        {
            JAllCalls.instance.ShowDirectAds();
        }
        for (int i = 0; i < step.greenDots.Length; i++)
        {
            step.greenDots[i].SetActive(true);
            yield return new WaitForSeconds(0.1f);
        }
        if (JAllCalls.instance)
        {
            JAllCalls.instance.HideAll();
        }
        savePosition = Vector3.zero;
        Application.LoadLevel("Menu");
    }

    /// <summary>
    /// Reloads InGame after 3 s and leaves savePosition as it is, so a save-me reload resumes at
    /// the checkpoint; OnRetry clears it before calling this.
    /// </summary>
    IEnumerator LoadGameAgain()
    {
        ShowGPlus();
        ShowBanner();
        
        loadingPage.SetActive(true);
        yield return new WaitForSeconds(3);
        if (JAllCalls.instance)
        {
            JAllCalls.instance.HideAll();
        }
        Application.LoadLevel("InGame");
    }

    void Update()
    {
        // Escape works as resume: when no end page is showing it runs HidePausePage, which sets
        // timeScale and volume back to 1.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!isPageThere)
            {
                HidePausePage();
            }
        }
    }
    #endregion
    void SetRotationOfPlane()
    {
        // Tilts 45 degrees around X per unit of slider value, so 0.5 gives 22.5 degrees.
        rotateObj.transform.rotation = Quaternion.Euler(updownSlider.value * 45, 0, 0);
    }


    #region SuccessPage

    /// <summary>
    /// Leaves the completion page for the bonus page when a new level was unlocked, and otherwise
    /// goes straight to the menu; "Com" is stored as where the player came from.
    /// </summary>
    public void OnNextCom()
    {
        if (!IsClickable())
            return;
        DeTweenLevelCompleted();
        GameData.SetComeFrom("Com");
        if (canshowLevelReward == true)
        {
            TweenLevelBonus();
        }
        else
        {
            StartCoroutine(LoadMenu());
        }
    }

    public void OnClaimLevelReward()
    {
        // Adds the half score shown on the bonus page.
        GameData.SetCoins(GameData.GetCoins() + (score / 2));
        DeTweenLevelBonus();
        StartCoroutine(LoadMenu());
    }

    public void OnClaimDoubleSucc()
    {

        // Adds the full score, twice the plain bonus; OnCallBackVideo reaches this after a
        // rewarded video.
        GameData.SetCoins(GameData.GetCoins() + (score / 1));
        if (JNotification.instance)
        {
            JNotification.instance.ToastMessage("Successfully Double Coins");
        }
        DeTweenLevelBonus();
        
        StartCoroutine(LoadMenu());
    }
    public void OnClaimDoubleReward()
    {
        rewardType = "DoubleEarning";
        if (JAllCalls.instance)
            JAllCalls.instance.GiveRewards();
        if (Application.isEditor)
        {
            OnCallBackVideo();
        }
    }

    public void OnRate()
    {
        if (JAllCalls.instance)
        {
            JAllCalls.instance.OnRate();
        }
    }
    public void OnShare()
    {
        if (JAllCalls.instance)
        {
            JAllCalls.instance.Share();
        }
    }

    #endregion


    //-----------Get CoinsThrough RvideoAds----------

    public void OnWatchToGetCoins()
    {
        rewardType = "Coins";
        if (JAllCalls.instance)
            JAllCalls.instance.GiveRewards();
        if (Application.isEditor)
        {
            OnCallBackVideo();
        }
    }
    public void OnCallBackVideo()
    {
        // Acts on the rewardType set by the last request: double coins, a flat 500 coins, or a
        // save-me reload from the checkpoint; any other value does nothing.
        switch (rewardType)
        {
            case "DoubleEarning":
                OnClaimDoubleSucc();
                break;
            case "Coins":
                GameData.SetCoins(GameData.GetCoins() + 500);
                PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.GetCoins_Succ);
                if (JNotification.instance)
                {
                    JNotification.instance.ToastMessage("Successfully Get Coins");
                }
                break;
            case "SaveMe":
                DeTweenSaveMe();
                StartCoroutine(LoadGameAgain());
                break;
            default:
                break;
        }
    }
    #region Join the Community

    public void ShowAdAt(string at, float xval, float yval)
    {
        if (JAllCalls.instance)
        {
            JAllCalls.instance.ShowAdAt(at, xval, yval);
        }
    }
    public void YouTubeScribeClick()
    {
        if (JAllCalls.instance)
        {
            JAllCalls.instance.OnYoutubeSubscribeClick();
        }
    }

    public void SetAvailablityList()
    {
        // Exactly one of the two objects is shown: the free-credit one after subscribing,
        // otherwise the subscribe one.
        if (JAllCalls.IsSubscribeChannel())
        {
            youtubeSubs_LS.SetActive(false);
            freecredit_LS.SetActive(true);
        }
        else
        {
            youtubeSubs_LS.SetActive(true);
            freecredit_LS.SetActive(false);
        }
    }

    public void FreeCredit()
    {
        if (JAllCalls.instance)
        {
            JAllCalls.instance.ShowFreeCredit();
        }
    }

    public void CallBackOnYouTubeSubscripe()
    {
        SetAvailablityList();
        if (PopUpManager.instance)
        {
            PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.youtubsubsSucc);
        }
        Invoke("UpdateCurrency", 0.8f);
    }

    #endregion

    #region Banner

    public void ShowBanner()
    {
        if (JAllCalls.instance)
        {
            JAllCalls.instance.ShowBanner();
        }
    }

    public void ShowGPlus()
    {
        if (JAllCalls.instance)
        {
            JAllCalls.instance.ShowGPlus();
        }
    }

    void HideBanner()
    {
        if (JAllCalls.instance)
        {
            JAllCalls.instance.HideBanner();
        }
    }

    void HideGPlus()
    {
        if (JAllCalls.instance)
        {
            JAllCalls.instance.HideGPlus();
        }
    }
    void ShowCBanner()
    {
        if (JAllCalls.instance)
        {
            JAllCalls.instance.ShowCSmallBanner();
        }
    }
    #endregion
    /// <summary>
    /// Plays the click sound on every call while sound is on, whether or not the click is accepted.
    /// It accepts a click only when more than clickdelay has passed since the last accepted one:
    /// clicks at 1.0 s and 1.2 s give true then false, and 1.3 s gives true again.
    /// </summary>
    bool IsClickable()
    {
        if (PlayerPrefs.GetString("Sound") == "On")
        {
            // Creates a copy of the "Click" object loaded from Resources.
            GameObject.Instantiate(Resources.Load("Click"));
        }
        if (Time.time > clickTime + clickdelay)
        {
            clickTime = Time.time;
            return true;
        }
        return false;
    }

}
