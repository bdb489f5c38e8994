/*
 * Drives one reusable pop-up dialog. A caller picks a button layout and a message kind through the
 * public SetMessage. That call shows only the matching controls, fills the four labels from a
 * fixed table and rebinds the yes or retry button to the action for that message. The dialog
 * appears and disappears by tweening its scale between 0 and 1 with iTween. Button actions go to
 * the menu's shop or reward call, or to share and ad calls on JAllCalls, and several of them end
 * by closing the dialog. Other code reaches the dialog through the static instance set in Awake.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine.Events;

public class PopUpManager : MonoBehaviour
{

    /// <summary>
    /// Holds whichever PopUpManager ran Awake last, so callers can reach the dialog without a scene
    /// reference.
    /// </summary>
    public static PopUpManager instance;
    /// <summary>
    /// Button layouts switched by the public SetMessage; after a call at most one of them, or the
    /// lone retry button, is active.
    /// </summary>
    public GameObject okGroup, yesNoGroup;

    /// <summary>
    /// Title plus the top, middle and bottom description labels; every listed message kind writes
    /// all four.
    /// </summary>
    public Text titleTxt, destTTxt, destMTxt, destBTxt;
    /// <summary>
    /// Only yesBtn and retryBtn get handlers from code here; okBtn and noBtn are not touched in
    /// this class.
    /// </summary>
    public Button okBtn, yesBtn, noBtn, retryBtn;

    /// <summary>
    /// Message kinds handled by the private SetMessage; each one picks the texts and, for some, the
    /// yes or retry action.
    /// </summary>
    public enum TypeOfMessage
    {
        levelisUnlock_Succ,
        playerIsUnlock_Succ,
        insufficentCoins,
        GetCoins_Succ,
        GetGems_Succ,
        pleaseWait,
        unlockAllLevelPurchased,
        unlockAllPlayerPurchased,
        purchasedCoins,
        noAdsPurchased,
        insufficentGems,
        facebookloginSucc,
        googleloginsucc,
        youtubsubsSucc,
        inAppDealAvailable
    }

    /// <summary>
    /// Chooses the visible controls: the ok group, the yes/no group, or the retry button alone.
    /// </summary>
    public enum TypeOfButton
    {
        ok,
        yesNo,
        retry
    }

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Fills the dialog texts for tm and binds the yes or retry button to the matching action. The
    /// out parameters are handed the same Text fields, so writing through them updates the
    /// on-screen labels.
    /// </summary>
    void SetMessage(out Text title, out Text desT, out Text desM, out Text desB, TypeOfMessage tm)
    {
        title = titleTxt;
        desT = destTTxt;
        desB = destBTxt;
        desM = destMTxt;

        // Clears listeners that code added on an earlier call. Without this, each showing would
        // stack another handler and one tap would run several actions. Listeners set up in the
        // Inspector are not removed by this call.
        yesBtn.onClick.RemoveAllListeners();
        retryBtn.onClick.RemoveAllListeners();

        switch (tm)
        {
            // Yes asks the menu for another reward video; the gems message below makes the same
            // menu call.
            case TypeOfMessage.GetCoins_Succ:
                {
                    title.text = "AWESOME";
                    desM.text = "You just reward some Coins";
                    desT.text = "CONGRATULATIONS!";
                    desB.text = "Watch again to get 1000 Coins ?";

                    yesBtn.onClick.AddListener(delegate
                    {
                        OnWatchToGetCoins();
                    });
                }
                break;

            // The login and subscribe messages empty the bottom line, and their yes button only
            // closes the dialog.
            case TypeOfMessage.facebookloginSucc:
                {
                    title.text = "AWESOME";
                    desM.text = "You just reward 250 coins for first time login";
                    desT.text = "CONGRATULATIONS!";
                    desB.text = "";

                    yesBtn.onClick.AddListener(delegate
                    {
                        OnClosePopUP();
                    });
                }
                break;

            case TypeOfMessage.googleloginsucc:
                {
                    title.text = "AWESOME";
                    desM.text = "You just reward 250 coins for first time login";
                    desT.text = "CONGRATULATIONS!";
                    desB.text = "";

                    yesBtn.onClick.AddListener(delegate
                    {
                        OnClosePopUP();
                    });
                }
                break;

            case TypeOfMessage.youtubsubsSucc:
                {
                    title.text = "AWESOME";
                    // Uses Menu.currentDoubleCoins as it is when the dialog is filled; a value of
                    // 500 reads "some 500 coins".
                    desM.text = "You just rewarded some " + Menu.currentDoubleCoins + " coins for subscribing our channel";
                    desT.text = "CONGRATULATIONS!";
                    desB.text = "";

                    yesBtn.onClick.AddListener(delegate
                    {
                        OnClosePopUP();
                    });
                }
                break;

            case TypeOfMessage.GetGems_Succ:
                {
                    title.text = "AWESOME";
                    desM.text = "You just reward some Gems";
                    desT.text = "CONGRATULATIONS!";
                    desB.text = "Would you like to get some more free GEMS ?";

                    yesBtn.onClick.AddListener(delegate
                    {
                        OnWatchToGetGmes();
                    });
                }
                break;

            // Both insufficient-funds messages send yes to the shop, which also closes the dialog.
            case TypeOfMessage.insufficentCoins:
                {
                    title.text = "OOPS!";
                    desM.text = "You have insufficient Coins";
                    desT.text = "INSUFFICIENT COINS!";
                    desB.text = "Would you like to get some Coins for free or purchase ?";

                    yesBtn.onClick.AddListener(delegate
                    {
                        OnStore();
                    });
                }
                break;

            case TypeOfMessage.insufficentGems:
                {
                    title.text = "OOPS!";
                    desM.text = "You have insufficient Gems";
                    desT.text = "INSUFFICIENT GEMS!";
                    desB.text = "Would you like to get some Gems for free or purchase ?";

                    yesBtn.onClick.AddListener(delegate
                    {
                        OnStore();
                    });
                }
                break;

            // Sharing keeps the dialog open, because OnShare does not close it.
            case TypeOfMessage.levelisUnlock_Succ:
                {
                    title.text = "AWESOME";
                    desM.text = "You just unlock a new Level";
                    desT.text = "CONGRATULATIONS!";
                    desB.text = "Would you like to share about this with friends";

                    yesBtn.onClick.AddListener(delegate
                    {
                        OnShare();
                    });
                }
                break;

            case TypeOfMessage.playerIsUnlock_Succ:
                {
                    title.text = "AWESOME";
                    desM.text = "You just unlock a new Vehicle";
                    desT.text = "CONGRATULATIONS!";
                    desB.text = "Would you like to share about this with friends";

                    yesBtn.onClick.AddListener(delegate
                    {
                        OnShare();
                    });
                }
                break;

            // The only case that binds retry; pressing it requests the reward video again while
            // the dialog stays open.
            case TypeOfMessage.pleaseWait:
                {
                    title.text = "LOADING";
                    desM.text = "If Video don’t load please click retry\n";
                    desT.text = "PLEASE WAIT!";
                    desB.text = "";
                    retryBtn.onClick.AddListener(delegate
                    {
                        ShowRewardVideo();
                    });
                }
                break;

            // The four purchase confirmations add no yes listener, so after the clearing above a
            // visible yes button runs nothing added by code.
            case TypeOfMessage.unlockAllLevelPurchased:
                {
                    title.text = "AWESOME";
                    desM.text = "You just unlock all Levels";
                    desT.text = "CONGRATULATIONS!";
                    desB.text = "Thanks for purchasing";
                }
                break;

            case TypeOfMessage.unlockAllPlayerPurchased:
                {
                    title.text = "AWESOME";
                    desM.text = "You just unlock all Vehicles";
                    desT.text = "CONGRATULATIONS!";
                    desB.text = "Thanks for purchasing";
                }
                break;

            case TypeOfMessage.purchasedCoins:
                {
                    title.text = "AWESOME";
                    desM.text = "Successfully get coins";
                    desT.text = "CONGRATULATIONS!";
                    desB.text = "Thanks for purchasing";
                }
                break;

            case TypeOfMessage.noAdsPurchased:
                {
                    title.text = "AWESOME";
                    desM.text = "Successfully purchased No Ads";
                    desT.text = "CONGRATULATIONS!";
                    desB.text = "Thanks for purchasing";
                }
                break;

            case TypeOfMessage.inAppDealAvailable:
                {
                    title.text = "LIMITED DEAL";
                    desM.text = "Limited deal available for coins";
                    desT.text = "BEST DEAL FOR YOU!";
                    desB.text = "Would you like to check once ?";

                    yesBtn.onClick.AddListener(delegate
                    {
                        OnStore();
                    });
                }
                break;

            // An unlisted value changes no text, so the labels keep whatever the previous message
            // wrote.
            default:
                break;
        }
    }

    /// <summary>
    /// Both watch handlers make the same menu call and then close; when Menu.instance is missing,
    /// only the close happens.
    /// </summary>
    void OnWatchToGetGmes()
    {
        if (Menu.instance)
        {
            Menu.instance.OnWatchForDouble();
        }

        OnClosePopUP();
    }

    void OnWatchToGetCoins()
    {
        if (Menu.instance)
        {
            Menu.instance.OnWatchForDouble();
        }

        OnClosePopUP();
    }

    /// <summary>
    /// Does nothing when JAllCalls.instance is missing.
    /// </summary>
    void OnShare()
    {
        if (JAllCalls.instance)
        {
            JAllCalls.instance.Share();
        }
    }


    /// <summary>
    /// Opens the menu shop if a menu exists, then closes the dialog either way.
    /// </summary>
    void OnStore()
    {
        print("PopUp Store");
        if (Menu.instance)
        {
            Menu.instance.OnShop();
        }

        OnClosePopUP();
    }

    /// <summary>
    /// Public entry point: hides every control set, shows the one for tB, fills the texts for tm,
    /// then grows the dialog to full size over 0.45 s. Example: (yesNo, insufficentCoins) shows
    /// yes/no with the OOPS texts, and yes opens the shop and closes.
    /// </summary>
    public void SetMessage(TypeOfButton tB, TypeOfMessage tm)
    {
        okGroup.SetActive(false);
        yesNoGroup.SetActive(false);

        // The retry button sits outside both groups, so it is hidden separately and only the retry
        // layout turns it back on.
        retryBtn.gameObject.SetActive(false);

        switch (tB)
        {
            case TypeOfButton.ok:
                okGroup.SetActive(true);
                break;

            case TypeOfButton.yesNo:
                yesNoGroup.SetActive(true);
                break;

            case TypeOfButton.retry:
                retryBtn.gameObject.SetActive(true);
                break;

            default:
                break;
        }

        SetMessage(out titleTxt, out destTTxt, out destMTxt, out destBTxt, tm);

        // The dialog is hidden by zero scale, so this tween to 1 is what makes it appear.
        iTween.ScaleTo(gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.45, "delay", 0, "easetype", iTween.EaseType.easeOutSine));
    }

    /// <summary>
    /// Hides the dialog by tweening its scale to zero, then hides ads and plays a click. It is
    /// bound as the close action for several messages and is called by the other handlers.
    /// </summary>
    public void OnClosePopUP()
    {
        // iTween uses scaled time by default, so while time is paused the tween would not advance;
        // the scale is zeroed at once so the dialog still vanishes.
        if (Time.timeScale == 0)
        {
            gameObject.transform.localScale = Vector3.zero;
        }

        iTween.ScaleTo(gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.45, "delay", 0, "easetype", iTween.EaseType.easeOutSine));

        HideAllAds();

        // Sound counts as enabled only for the exact string On, which is the value SoundOnOff
        // stores.
        if (PlayerPrefs.GetString("Sound") == "On")
        {
            // Spawns a new ButtonClick resource on each close; this class neither keeps nor
            // destroys it.
            Instantiate(Resources.Load("ButtonClick"));
        }
    }

    void HideAllAds()
    {
        if (JAllCalls.instance)
        {
            JAllCalls.instance.HideAll();
        }

    }

    /// <summary>
    /// Serves as the retry action of the please-wait message; it does nothing when
    /// JAllCalls.instance is missing.
    /// </summary>
    public void ShowRewardVideo()
    {
        if (JAllCalls.instance)
        {
            JAllCalls.instance.GiveRewards();
        }
    }

    void Start()
    {

    }

    void Update()
    {

    }
}
