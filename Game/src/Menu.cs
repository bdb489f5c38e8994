/*
 * Drives the main-menu scene: it moves between the menu, settings, store, level-selection and
 * player-selection panels with iTween scale and move animations, and it loads the InGame scene
 * behind a timed loading bar. The string in currentPage and the isStore flag record which panel is
 * showing, and the back handler reads them. Coins, unlocks and purchase flags live in GameData;
 * ads, sign-in, store and reward videos go through JAllCalls.instance when it exists. Reward-video
 * results come back in OnCallBackVideo, which grants whatever rewardType was set before the
 * request.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class Menu : MonoBehaviour
{

  public Animator garageCam;
  public AudioSource bgSOurce;
  public GameObject currencyPanel;
  public Text coinsTxt;
  /// <summary>
  /// Static, so it keeps its value into the next scene. Start resets it to false, and only
  /// LoadMultiplayerFake sets it to true, just before the game scene loads.
  /// </summary>
  public static bool isMultiplayer;
  public GameObject exitPage;
  public GameObject title_Menu;
  public GameObject playBtn_Menu;
  public GameObject bg;
  public GameObject settingsBtn;
  public GameObject storeBtn;
  public GameObject multiplayer;
  public GameObject moregames_Menu;
  public GameObject freecoin_Menu;

  public GameObject settingPage;
  public GameObject storePage;
  /// <summary>
  /// The store opens on top of whatever page is showing and does not change currentPage, so
  /// HandleBackEvent closes the store first and only then acts on the page underneath.
  /// </summary>
  private bool isStore;
  /// <summary>
  /// HandleBackEvent switches on the exact strings "Exit", "Menu", "LevelSelection",
  /// "PlayerSelection" and "Settings". "Loading" and any other value match no case, so back does
  /// nothing there.
  /// </summary>
  private string currentPage = string.Empty;
  public GameObject panel_LS;
  /// <summary>
  /// Kept so that the reward callback unlocks the level that was tapped, even though the video
  /// finishes later.
  /// </summary>
  private int currentLevelClick;
  public GameObject[] players;
  public GameObject panel_PS;
  /// <summary>
  /// Index into players and into the price, priceSt and stat arrays. CheckPlayerDetail needs every
  /// one of those arrays to have an entry at this index.
  /// </summary>
  int playerIndex;

  // For PS
  public FeatureStep accelStep;
  public FeatureStep maxSpeedStep;
  public FeatureStep handlingStep;
  public FeatureStep resistanceStep;
  public GameObject watchPlayerUnlock;
  public GameObject buyBtn;
  public GameObject playBtn_PS;
  public GameObject freecoins_PS;
  public GameObject unlockAllPlane2_PS;
  public GameObject unlockAllPlane1_PS;
  public Text watchNTxt;
  public Text buyText_PS;
  [HideInInspector]
  public int[] watchCount_Level = new int[]{0,2,3,3,3,4,4,4,4,5,5,5,6,6,6,7,7,7,8,8,9,9,9,10,10,10};
  /// <summary>
  /// Indexed by playerIndex. Entries 0 and 1 are zero, so buying those players costs nothing.
  /// priceSt holds the text shown on the buy button at the same index.
  /// </summary>
  int[] price = new int[]{ 0, 0,10000, 15000, 25000, 40000, 80000, 84000, 90000, 100000, 120000, 180000, 200000, 250000, 320000, 400000, 420000, 550000 };
  string[] priceSt = new string[]{ "0", "0","10,000", "15,000", "25,000","40,000", "80,000","84,000","90000", "1,00,000", "1,20,000", "1,80,000", "2,00,000", "2,50,000", "3,20,000", "4,00,000", "4,20,000", "5,50,000" };
  /// <summary>
  /// Each value is the dot count handed to a FeatureStep for the player at that index.
  /// </summary>
  int[] accel    = new int[] {0,        5,         8,         12,        15,    18,           23,    5,        8,         12,        15,         18,         23,     5,        8,         12,        15,         18,  23, };
  int[] maxSpeed = new int[] {0,        12,        15,        18,        20,    21,           22,    20,       21,        22,        18,         20,         21,    22,        20,        21,        22, }; 
  int[] resistance = new int[] {0,       6,         5,         8,         12,    15,           16,   20,        16,        21,        22,          8,         12,    15,        16,        20,       16,          21, 22, };
  int[] handling = new int[] {0,          8,         10,        15,        20,    16,           20,    15,       20,        21,        22,         10,         15,    20,        16,        20,       15,          20, 21,  22,};

  // In GamePlay Stuff

  public GameObject loadingPage;

  public FeatureStep step;
  /// <summary>
  /// Counts finished reward videos for the player on show. It goes back to 0 only when that player
  /// unlocks, so the count carries over if the user switches players part way.
  /// </summary>
  int watchCount = 0;

  //For Sign In

  public Sprite signOutG;
  public Sprite signInG;
  public Image signGImage;
  //FaceBook
  public Sprite signOutFb;
  public Sprite signInFb;
  public Image signFImage;

  //For Claiming Free Credit

  public GameObject freecredit_LS;
  public GameObject youtubeSubs_LS;

  /// <summary>
  /// Set just before a reward video is requested. OnCallBackVideo picks the reward from it, and it
  /// keeps its value until the next request.
  /// </summary>
  string rewardType = string.Empty;

  public static Menu instance = null;
  /// <summary>
  /// Static, so the full-screen ad in ShowAdvanceAds appears only on the first menu display while
  /// the count is zero.
  /// </summary>
  public static int adsCount = 0;
  /// <summary>
  /// Static coin amount for the next double-coins reward. It is 0 until a "Coins" reward sets it to
  /// 1000.
  /// </summary>
  public static int currentDoubleCoins = 0;

  /// <summary>
  /// Minimum gap in seconds between accepted clicks, checked by IsClickAble.
  /// </summary>
  float clickdelay = 0.25f;
  float lastClickTime;

  /// <summary>
  /// Runs SetAvailablityList before anything else so the free-credit buttons match the subscription
  /// state before any panel animates in.
  /// </summary>
  void Start()
  {
    SetAvailablityList();
    isMultiplayer = false;
    instance = this;
    playerIndex = GameData.GetCurrentPlayer();
    CheckPlayerDetail();

    // A ComeFrom value of "Com" opens level selection directly. Any other value opens the main
    // menu.
    if (GameData.GetComeFrom() == "Com")
      TweenLevelSelection();
    else
      TweenMenu();

    // Cleared so that the next load of this scene opens the main menu unless the value is set
    // again.
    GameData.SetComeFrom(string.Empty);
    UpdateCurrency();
    HideGPlus();
    HideBanner();
  }

  public void UpdateCurrency()
  {
    // Appending the empty string turns the coin count into text.
    coinsTxt.text = GameData.GetCoins() + string.Empty;
  }

  public void CheckBgMusic()
  {
    // A missing "Music" key reads as an empty string, which is not "On", so the music stays off
    // until the pref is set.
    if (PlayerPrefs.GetString("Music") != "On")
      bgSOurce.enabled = false;
    else
      bgSOurce.enabled = true;
  }


  /// <summary>
  /// When multiplayer is not yet owned and the player has at least 20000 coins, it is marked owned,
  /// the coins are taken and the game loads 3 s later. With fewer coins it starts store purchase 7
  /// instead. Without a click check, repeated taps can schedule more than one load.
  /// </summary>
  public void OnPlayMultiplayer()
  {

    if (!GameData.IsMultiplayerPurchased())
    {
      if (GameData.GetCoins() >= 20000)
      {
        GameData.MultiiPlayerPurchasedSucc();
        GameData.SetCoins(GameData.GetCoins() - 20000);
        Invoke("LoadMultiplayerFake", 3.0f);
      }
      else
      {
        // The purchase callback for item 7 only marks multiplayer as owned; it does not start
        // loading the game.
        PurchaseItem(7);
      }
    }
    else
    {
      Invoke("LoadMultiplayerFake", 3.0f);
    }
  }

  /// <summary>
  /// Sets the static flag before the coroutine starts, so the game scene can read it after the
  /// load.
  /// </summary>
  void LoadMultiplayerFake()
  {
    isMultiplayer = true;
    StartCoroutine(LoadGame());
  }
  public void OnPlayAtMenu()
  {
    // The menu scales out first, and level selection starts 0.35 s later so the two animations
    // overlap only slightly.
    if (!IsClickAble())
      return;

    DeTweenMenu();
    Invoke("TweenLevelSelection", 0.35f);
  }

  public void OnClaimDailyReward()
  {
    UpdateCurrency();
  }
  public void CallBackInvite()
  {

  }
  /// <summary>
  /// Hardware back is not wired to this method; Update sends Escape to HandleExitPage. Each page
  /// transition plays the outgoing animation at once and starts the incoming one 0.25 s later
  /// through Invoke.
  /// </summary>
  public void HandleBackEvent()
  {

    if (!IsClickAble())
      return;

    if (isStore)
    {
      DeTweenStore();
      return;
    }

    switch (currentPage)
    {
      case "Exit":
        exitPage.SetActive(false);
        currentPage = "Menu";
        break;
      // From the menu, back opens the exit dialog. From "Exit" it closes the dialog again, so
      // repeated presses toggle between the two.
      case "Menu":
        exitPage.SetActive(true);
        currentPage = "Exit";
        break;
      case "LevelSelection":
        DeTweenLevelSelection();
        Invoke("TweenMenu", 0.25f);
        break;
      case "PlayerSelection":
        DeTweenPlayerSelection();
        Invoke("TweenLevelSelection", 0.25f);
        break;
      case "Settings":
        DeTweenSettings();
        Invoke("TweenMenu", 0.25f);
        break;
    }
  }
  public void OnYesExit()
  {
    Application.Quit();
  }
  public void OnShop()
  {
    if (!IsClickAble())
      return;

    TweenStore();
  }
  public void OnPlusStore()
  {
    if (!IsClickAble())
      return;
    TweenStore();
  }
  /// <summary>
  /// Escape toggles the exit dialog on any page without changing currentPage or isStore.
  /// </summary>
  void Update()
  {
    if (Input.GetKeyDown(KeyCode.Escape))
      HandleExitPage();

    // Sets the skybox material's rotation to minus the elapsed seconds, so the sky turns one
    // degree per second for as long as the scene runs.
    RenderSettings.skybox.SetFloat("_Rotation", -Time.time);
  }
  /// <summary>
  /// Shows or hides the exit dialog based on whether it is active right now, and tells JAllCalls to
  /// show its exit content or hide everything.
  /// </summary>
  void HandleExitPage()
  {
    if (exitPage.activeInHierarchy)
    {
      exitPage.SetActive(false);
      if (JAllCalls.instance)
        JAllCalls.instance.HideAll();
    }
    else
    {
      exitPage.SetActive(true);
      if (JAllCalls.instance)
        JAllCalls.instance.ShowExitPage();
    }
  }
  public void OnHideExitPage()
  {
    exitPage.SetActive(false);
    if (JAllCalls.instance)
      JAllCalls.instance.HideAll();
  }
  #region MENU
  /// <summary>
  /// Every element scales back to 1 with a bounce. Delays from 0 to 0.45 s make the elements arrive
  /// one after another, and the currency panel drops to y = 258.
  /// </summary>
  void TweenMenu()
  {
    HideBanner();
    ShowAdvanceAds();
    currentPage = "Menu";
    AnimateIn(bg);
    iTween.ScaleTo(title_Menu, iTween.Hash("x", 1, "y", 1, "z", 1, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
    iTween.ScaleTo(playBtn_Menu, iTween.Hash("x", 1, "y", 1, "z", 1, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
    iTween.ScaleTo(settingsBtn, iTween.Hash("x", 1, "y", 1, "z", 1, "islocal", true, "time", 1, "delay", 0.25, "easetype", "bounce"));
    iTween.ScaleTo(storeBtn, iTween.Hash("x", 1, "y", 1, "z", 1, "islocal", true, "time", 1, "delay", 0.35f, "easetype", "bounce"));
    iTween.ScaleTo(moregames_Menu, iTween.Hash("x", 1, "y", 1, "z", 1, "islocal", true, "time", 1, "delay", 0.4f, "easetype", "bounce"));
    iTween.ScaleTo(freecoin_Menu, iTween.Hash("x", 1, "y", 1, "z", 1, "islocal", true, "time", 1, "delay", 0.45f, "easetype", "bounce"));

    iTween.ScaleTo(multiplayer, iTween.Hash("x", 1, "y", 1, "z", 1, "islocal", true, "time", 1, "delay", 0.35f, "easetype", "bounce"));

    iTween.MoveTo(currencyPanel, iTween.Hash("x", 0, "y", 258, "z", 0, "islocal", true, "time", 1, "delay", 0.35f, "easetype", "bounce"));
  }
  /// <summary>
  /// Shrinks the menu elements to zero with the same stagger. The panel objects stay active, so
  /// TweenMenu can scale them back in.
  /// </summary>
  void DeTweenMenu()
  {
    iTween.ScaleTo(title_Menu, iTween.Hash("x", 0, "y", 0, "z", 1, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
    iTween.ScaleTo(playBtn_Menu, iTween.Hash("x", 0, "y", 0, "z", 1, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
    iTween.ScaleTo(settingsBtn, iTween.Hash("x", 0, "y", 0, "z", 1, "islocal", true, "time", 1, "delay", 0.15f, "easetype", "bounce"));
    iTween.ScaleTo(storeBtn, iTween.Hash("x", 0, "y", 0, "z", 1, "islocal", true, "time", 1, "delay", 0.15, "easetype", "bounce"));

    iTween.ScaleTo(multiplayer, iTween.Hash("x", 0, "y", 0, "z", 1, "islocal", true, "time", 1, "delay", 0.35f, "easetype", "bounce"));

    iTween.ScaleTo(moregames_Menu, iTween.Hash("x", 0, "y", 0, "z", 0, "islocal", true, "time", 1, "delay", 0.4f, "easetype", "bounce"));
    iTween.ScaleTo(freecoin_Menu, iTween.Hash("x", 0, "y", 0, "z", 0, "islocal", true, "time", 1, "delay", 0.45f, "easetype", "bounce"));
  }
  #endregion


  #region SETTINGS

  void TweenSettings()
  {
    HideBanner();
    ShowAdAt("settings", 1f, 1f);
    currentPage = "Settings";
    iTween.ScaleTo(settingPage, iTween.Hash("x", 1, "y", 1, "z", 1, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
  }
  void DeTweenSettings()
  {
    iTween.ScaleTo(settingPage, iTween.Hash("x", 0, "y", 0, "z", 1, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
  }
  public void OnSettingsClick()
  {
    if (!IsClickAble())
      return;

    DeTweenMenu();
    Invoke("TweenSettings", 0.25f);
  }


  #endregion


  #region STORE


  /// <summary>
  /// The store slides in to local (0,0,0) within 0.5 s and the currency panel follows. isStore
  /// tells HandleBackEvent to close the store before any other page.
  /// </summary>
  void TweenStore()
  {
    if (JAllCalls.instance)
      JAllCalls.instance.InitStore();
    HideBanner();
    storePage.SetActive(true);
    ShowAdAt("storepage", 1f, 1f);
    isStore = true;
    iTween.MoveTo(storePage, iTween.Hash("x", 0, "y", 0, "z", 0, "islocal", true, "time", 0.5, "delay", 0, "easetype", "bounce"));
    iTween.MoveTo(currencyPanel, iTween.Hash("x", 0, "y", 0, "z", 0, "islocal", true, "time", 1, "delay", 0.35f, "easetype", "bounce"));
  }
  void DeTweenStore()
  {
    isStore = false;
    // Moves the store off to the side at x = 2555 without deactivating it. TweenStore activates it
    // again and moves it back.
    iTween.MoveTo(storePage, iTween.Hash("x", 2555, "y", 0, "z", 0, "islocal", true, "time", 0.2, "delay", 0, "easetype", "bounce"));
  }
  #endregion


  #region LEVELSELECTION

  void TweenLevelSelection()
  {
    HideBanner();
    ShowAdAt("levelsel", 1f, 1f);
    currentPage = "LevelSelection";
    iTween.MoveTo(panel_LS, iTween.Hash("x", 0, "y", 0, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
    iTween.MoveTo(currencyPanel, iTween.Hash("x", 0, "y", 0, "z", 0, "islocal", true, "time", 1, "delay", 0.35f, "easetype", "bounce"));
  }
  void DeTweenLevelSelection()
  {
    // x = 1424 is the off-screen position that both this panel and the player-selection panel
    // return to.
    iTween.MoveTo(panel_LS, iTween.Hash("x", 1424, "y", 0, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
  }
  /// <summary>
  /// An unlocked level is stored in GameData and the player-selection panel follows. A locked level
  /// shows a please-wait popup and starts a reward video 1 s later, and OnCallBackVideo unlocks it.
  /// </summary>
  public void OnLevelClick(int levelClick)
  {
    if (!IsClickAble())
      return;

    currentLevelClick = levelClick;
    if (GameData.IsLevelUnLock(currentLevelClick))
    {
      GameData.SetLevel(currentLevelClick);
      DeTweenLevelSelection();
      Invoke("TweenPlayerSelection", 0.25f);
    }
    else
    {
      rewardType = "Level";
      PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.retry, PopUpManager.TypeOfMessage.pleaseWait);
      Invoke("ShowRewardVideo",1f);
    }
  }
  #endregion.

  #region PLAYERSELECTION

  /// <summary>
  /// Players cycle through indices 1 to 9. For example, index 9 becomes 0 and then 1, so Next never
  /// lands on index 0.
  /// </summary>
  public void OnNextPlayer()
  {
    if (!IsClickAble())
      return;

    if (playerIndex >= 9) { playerIndex = 0; }
    playerIndex++;

    CheckPlayerDetail();
  }

  /// <summary>
  /// Mirrors OnNextPlayer: index 1 becomes 0 and then 9, so Previous also skips index 0.
  /// </summary>
  public void OnPrePlayer()
  {
    if (!IsClickAble())
      return;

    playerIndex--;
    if (playerIndex <= 0) { playerIndex = 9; }

    CheckPlayerDetail();
  }

  void DisableAllPlayer()
  {
    foreach (GameObject p in players)
      p.SetActive(false);
  }

  /// <summary>
  /// Hides every player-selection button first, so only one set shows afterwards: play, free coins
  /// and one unlock-all banner for an owned player; buy, watch-to-unlock and the other banner for a
  /// locked one. Then it shows only the selected model and sets its four stat bars.
  /// </summary>
  void CheckPlayerDetail()
  {
    watchPlayerUnlock.SetActive(false);
    buyBtn.SetActive(false);
    playBtn_PS.SetActive(false);
    unlockAllPlane2_PS.SetActive(false);
    unlockAllPlane1_PS.SetActive(false);
    freecoins_PS.SetActive(false);

    DisableAllPlayer();
    players[playerIndex].SetActive(true);

    resistanceStep.SetDots(resistance[playerIndex]);
    accelStep.SetDots(accel[playerIndex]);
    maxSpeedStep.SetDots(maxSpeed[playerIndex]);
    handlingStep.SetDots(handling[playerIndex]);

    if (GameData.IsPlayerUnlock(playerIndex))
    {
      playBtn_PS.SetActive(true);
      freecoins_PS.SetActive(true);
      unlockAllPlane2_PS.SetActive(true);
    }
    else
    {
      buyBtn.SetActive(true);
      watchPlayerUnlock.SetActive(true);
      unlockAllPlane1_PS.SetActive(true);
      // Shows playerIndex + 1 as the number of videos needed, which matches OnCallBackVideo. For
      // example, index 3 unlocks on the fourth finished video.
      watchNTxt.text = " " + (playerIndex + 1 )+ "X";
      buyText_PS.text = priceSt[playerIndex];
    }


  }
  public void OnBuyPlayer()
  {
    if (!IsClickAble())
      return;

    // The player is unlocked and the coins are deducted only when the balance covers
    // price[playerIndex]. Afterwards the coin label and the button set are refreshed.
    if (GameData.GetCoins() >= price[playerIndex])
    {
      Debug.Log("Buying Player");
      GameData.SetPlayerLockTo("true", playerIndex);
      GameData.SetCoins(GameData.GetCoins() - price[playerIndex]);
      PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.playerIsUnlock_Succ);
      UpdateCurrency();
      CheckPlayerDetail();
    }
    else
    {
      Debug.Log("Poping Message");
      PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.insufficentCoins);
    }
  }

  /// <summary>
  /// Sets the garage camera animator's Index to 1 and animates the background out;
  /// DeTweenPlayerSelection sets both back.
  /// </summary>
  void TweenPlayerSelection()
  {
    garageCam.SetInteger("Index", 1);
    ShowAdAt("upgradepage", 1f, 1f);
    AnimateOut(bg);
    currentPage = "PlayerSelection";
    iTween.MoveTo(panel_PS, iTween.Hash("x", 0, "y", 0, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
    iTween.MoveTo(currencyPanel, iTween.Hash("x", 0, "y", 0, "z", 0, "islocal", true, "time", 1, "delay", 0.35f, "easetype", "bounce"));
  }

  void DeTweenPlayerSelection()
  {
    garageCam.SetInteger("Index", 0);
    AnimateIn(bg);
    iTween.MoveTo(panel_PS, iTween.Hash("x", 1424, "y", 0, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
  }

  /// <summary>
  /// The chosen index is saved as the current player before the game scene loads.
  /// </summary>
  public void OnPlayAtPS()
  {
    if (!IsClickAble())
      return;

    GameData.SetCurrentPlayerTo(playerIndex);
    DeTweenPlayerSelection();
    StartCoroutine(LoadGame());
  }
  #endregion


  /// <summary>
  /// Marks the page as "Loading" so back does nothing, then lights the loading bar one dot every
  /// 0.1 s and loads InGame. For example, 10 dots give about 1 s of loading.
  /// </summary>
  IEnumerator LoadGame()
  {
    currentPage = "Loading";
    AnimateIn(bg);
    loadingPage.SetActive(true);
    ShowBanner();
    ShowGPlus();
    if (JAllCalls.instance)
      JAllCalls.instance.ShowDirectAds();

    for (int i = 0; i < step.greenDots.Length; i++)
    {
      step.greenDots[i].SetActive(true);
      yield return new WaitForSeconds(0.1f);
    }

    Application.LoadLevel("InGame");
  }

  /// <summary>
  /// Both helpers need an Animator on the object and drive it through the integer parameter
  /// "Index": 0 shows the background and -1 hides it.
  /// </summary>
  void AnimateIn(GameObject obj)
  {
    obj.GetComponent<Animator>().SetInteger("Index", 0);
  }
  void AnimateOut(GameObject obj)
  {
    obj.GetComponent<Animator>().SetInteger("Index", -1);
  }
  #region REWARD VIDEO
  public void OnWatchToUnlockPlayer()
  {
    rewardType = "Player";
    PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.retry, PopUpManager.TypeOfMessage.pleaseWait);
    ShowRewards();
  }

  /// <summary>
  /// In the editor the reward is granted at once, without a video. During a "Player" unlock,
  /// OnCallBackVideo calls this again every 1.25 s until the watch count is reached.
  /// </summary>
  void ShowRewards()
  {
    if (Application.isEditor)
      OnCallBackVideo();
    if (JAllCalls.instance)
      JAllCalls.instance.GiveRewards();
  }

  public void WatchToGet250Coins()
  {
    rewardType = "Coins";
    ShowRewardVideo();
  }
  public void OnWatchForDouble()
  {
    rewardType = "DoubleCoins";
    ShowRewardVideo();
  }
  /// <summary>
  /// Same two calls as ShowRewards in the opposite order. This version is public, and OnLevelClick
  /// calls it through Invoke.
  /// </summary>
  public void ShowRewardVideo()
  {
    if (JAllCalls.instance)
      JAllCalls.instance.GiveRewards();
	
    if (Application.isEditor)
      OnCallBackVideo();
  }
  #endregion
  #region SignIn
  public void OnSignInWithGoogle()
  {
    if (JAllCalls.instance)
      JAllCalls.instance.SignInGoogle();
  }
  public void OnSignInWithFacebook()
  {
    if (JAllCalls.instance)
      JAllCalls.instance.SignInFacebook();
  }

  /// <summary>
  /// Once connected, the 250-coin bonus is given only if JAllCalls's stored flag says it was never
  /// claimed, and the flag is set before the coins are added. The button sprite shows whether the
  /// user is signed in.
  /// </summary>
  public void OnCallBackSignWithGoogle()
  {
    if (JAllCalls.instance)
    {
      if (JAllCalls.instance.IsConnectedWithGoogle())
      {

        if (!JAllCalls.IsSignInGoogleCreditGet())
        {
          JAllCalls.SetIsSignInGoogleCreditGet("true");
          PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.googleloginsucc);
          GameData.SetCoins(GameData.GetCoins() + 250);
        }
        signGImage.sprite = signOutG;
      }
      else
      {
        signGImage.sprite = signInG;
      }
    }
  }
  /// <summary>
  /// Same one-time 250-coin flow as Google, using the Facebook flag and sprites.
  /// </summary>
  public void OnCallBackSignWithFacebook()
  {
    if (JAllCalls.instance)
    {
      if (JAllCalls.instance.IsConnectedWithFacebook())
      {
        signFImage.sprite = signOutFb;
        if (!JAllCalls.IsSignInFacebookCreditGet())
        {
          JAllCalls.SetIsSignInFacebookCreditGet("true");
          PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.facebookloginSucc);
          GameData.SetCoins(GameData.GetCoins() + 250);
        }
      }
      else
      {
        signFImage.sprite = signInFb;
      }
    }
  }

  #endregion
  #region Free Credit Stuff
  public void YouTubeScribeClick()
  {
    if (JAllCalls.instance)
      JAllCalls.instance.OnYoutubeSubscribeClick();
  }

  /// <summary>
  /// Shows the subscribe button until JAllCalls reports a subscription, and the free-credit button
  /// after that.
  /// </summary>
  public void SetAvailablityList()
  {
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

  public void CallBackOnYouTubeSubscripe()
  {
    SetAvailablityList();
    if (PopUpManager.instance)
      PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.youtubsubsSucc);

    // The coin label is refreshed 0.8 s later rather than right away.
    Invoke("UpdateCurrency", 0.8f);
  }
  #endregion

  public void OnRate()
  {
    if (JAllCalls.instance)
      JAllCalls.instance.OnRate();
  }
  
  public void ShowAdAt(string at ,float xval,float yval){
	  if (JAllCalls.instance)
		  JAllCalls.instance.ShowAdAt(at, xval, yval);
  }
  /// <summary>
  /// The first menu display shows the full-screen ad and increments the static counter. Every later
  /// one shows the "menu" ad at 0.45, 0.45.
  /// </summary>
  void ShowAdvanceAds()
  {
    if (!JAllCalls.instance)
      return;
    if (adsCount == 0)
    {
      adsCount++;
      JAllCalls.instance.ShowBigAd();
    }
    else
    {
      JAllCalls.instance.ShowAdAt("menu", 0.45f, 0.45f);
    }
  }

  public void OnMoreGames()
  {
    if (JAllCalls.instance)
      JAllCalls.instance.ShowMoreGames();
  }
  public void FreeCredit()
  {
    if (JAllCalls.instance)
      JAllCalls.instance.ShowFreeCredit();
  }
  public void ShowBanner()
  {
    if (JAllCalls.instance)
      JAllCalls.instance.ShowBanner();
  }
  public void ShowGPlus()
  {
    if (JAllCalls.instance)
      JAllCalls.instance.ShowGPlus();
  }

  void HideBanner()
  {
    if (JAllCalls.instance)
      JAllCalls.instance.HideBanner();
  }
  void HideGPlus()
  {
    if (JAllCalls.instance)
      JAllCalls.instance.HideGPlus();
  }
  /// <summary>
  /// Grants the reward named by rewardType, called by JAllCalls, or directly in the editor. An
  /// empty or unknown type grants nothing.
  /// </summary>
  public void OnCallBackVideo()
  {
    switch (rewardType)
    {
      // Adds 500 coins and resets the double-coins amount to 1000 for the next double offer.
      case "Coins":
        GameData.SetCoins(GameData.GetCoins() + 500);
        currentDoubleCoins = 1000;
        UpdateCurrency();
        PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.yesNo, PopUpManager.TypeOfMessage.GetCoins_Succ);
        break;
      // Each double reward adds the current amount and then raises it by 1000. After a "Coins"
      // reward, successive doubles pay 1000, 2000, 3000 and so on.
      case "DoubleCoins":
        GameData.SetCoins(GameData.GetCoins() + currentDoubleCoins);
        currentDoubleCoins += 1000;
        UpdateCurrency();
        PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.yesNo, PopUpManager.TypeOfMessage.GetCoins_Succ);
        break;
      case "Player":
        // Unlocks once watchCount reaches playerIndex. Otherwise it counts the video and asks for
        // another. For example, index 2 unlocks on the third callback, after counts 0, 1 and 2.
        if (watchCount >= playerIndex)
        {
          GameData.SetPlayerLockTo("true", playerIndex);
          watchCount = 0;
          PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.playerIsUnlock_Succ);
          CheckPlayerDetail();
        }
        else
        {
          watchCount++;
          Invoke("ShowRewards",1.25f);
        }
        break;
      // After the unlock flag is saved, every LevelButton in the scene refreshes its lock state.
      case "Level":
        GameData.SetLevelLockTo("true", currentLevelClick);
        LevelButton[] levelButton = FindObjectsOfType<LevelButton>();
        foreach (LevelButton l in levelButton)
        {
          l.SetLock();
        }
        PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.levelisUnlock_Succ);
        break;

    }
  }
  public void PurchaseItem(int _itemNO)
  {
    if (JAllCalls.instance)
      JAllCalls.instance.PurchaseItem(_itemNO);
  }
  /// <summary>
  /// Item codes: 1 removes ads, 2 unlocks players 0 to 9, 3 unlocks levels 0 to 49, 4 and 5 add
  /// coins, 6 adds gems, and 7 marks multiplayer as owned.
  /// </summary>
  public void OnCallBackPurchasedItem(int _itemNo)
  {
    switch(_itemNo)
    {
      case 1: 
        PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.noAdsPurchased);
        HideBanner();
        break;
      case 2:
        for (int i = 0; i < 10; i++)
          GameData.SetPlayerLockTo("true", i);
        CheckPlayerDetail();
        PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.unlockAllPlayerPurchased);
        break;
      case 3:
        for (int i = 0; i < 50;i++)
          GameData.SetLevelLockTo("true", i);
        LevelButton[] levelButton = FindObjectsOfType<LevelButton>();
        foreach (LevelButton l in levelButton)
        {
          l.SetLock();
        }
        PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.unlockAllLevelPurchased);
        break;
      case 4:
        GameData.SetCoins(GameData.GetCoins() + 50000);
        PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.GetCoins_Succ);
        break;
      case 5:
        GameData.SetCoins(GameData.GetCoins() + 120000);
        PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.GetCoins_Succ);
        break;
      case 6:
        GameData.SetGems(GameData.GetGems() + 1000);
        PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.GetGems_Succ);
        break;
      case 7:
        GameData.MultiiPlayerPurchasedSucc();
        break;
    }
    // Runs after every item code, including unknown ones, so the coin label always shows the saved
    // balance.
    UpdateCurrency();
  }
  /// <summary>
  /// The click sound plays even for clicks that are then rejected. A click is accepted only once
  /// clickdelay has passed since the last accepted one: at 0.25 s, clicks at 1.0 and 1.25 pass but
  /// one at 1.1 fails.
  /// </summary>
  bool IsClickAble()
  {
    OnClick();

    if (Time.time >= lastClickTime + clickdelay)
    {
      lastClickTime = Time.time;
      return true;
    }
    else
    {
      return false;
    }
  }

  public void OnClick()
  {
	// Spawns the "Click" resource as a new object only when the "Sound" pref is exactly "On".
	if (PlayerPrefs.GetString("Sound") == "On")
		Instantiate(Resources.Load("Click"));
  }
}
