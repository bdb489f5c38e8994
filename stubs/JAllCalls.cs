// Stand-in for the services wrapper (ads, billing, sign-in, leaderboards, sharing and links) and its Android toast.
// Each call logs one line of what it would do, with the id or link of Ads.JAllIDS where one fits; it opens and
// fetches nothing. Purchases answer unpaid, rewarded videos are not shown, and nothing is called back.
using Ads;
using UnityEngine;

public class JAllCalls : MonoBehaviour
{
    public static JAllCalls instance;
    // Sign-in never connects here; only a test's own code sets this.
    public bool isSignedIn;

    void Awake()
    {
        instance = this;
    }

    static void Log(string what)
    {
        Debug.Log("JAllCalls: " + what);
    }

    public static bool IsSubscribeChannel()
    {
        return PlayerPrefs.GetString("IsSubscribeChannel") == "true";
    }

    public static bool IsSignInGoogleCreditGet()
    {
        return PlayerPrefs.GetString("IsSignInGoogleCreditGet") == "true";
    }

    public static void SetIsSignInGoogleCreditGet(string value)
    {
        PlayerPrefs.SetString("IsSignInGoogleCreditGet", value);
    }

    public static bool IsSignInFacebookCreditGet()
    {
        return PlayerPrefs.GetString("IsSignInFacebookCreditGet") == "true";
    }

    public static void SetIsSignInFacebookCreditGet(string value)
    {
        PlayerPrefs.SetString("IsSignInFacebookCreditGet", value);
    }

    public void ShowExitPage()
    {
        Log("exit page ad " + JAllIDS.intId);
    }

    public void ShowExitPage2()
    {
        Log("exit page ad " + JAllIDS.intId);
    }

    public void HideAll()
    {
        Log("hide all ads");
    }

    public void ShowAdAt(string at, float xval, float yval)
    {
        Log("ad at " + at + " (" + xval + ", " + yval + ") " + JAllIDS.intId);
    }

    public void GiveRewards()
    {
        Log("rewarded video " + JAllIDS.rewardId + " not shown");
    }

    public void UnlockAchivments(int no)
    {
        Log("unlock achievement " + no);
    }

    public void SubmitScore(int score)
    {
        Log("submit score " + score);
    }

    public void ShowMoreGames()
    {
        Log("more games " + JAllIDS.moregameUrl);
    }

    public void ShowLeaderboard()
    {
        Log("show leaderboard");
    }

    public void ShowAchivements()
    {
        Log("show achievements");
    }

    public void ShowDirectAds()
    {
        Log("direct ad " + JAllIDS.intId);
    }

    public void OnRate()
    {
        Log("rate " + JAllIDS.rateUrlIOS);
    }

    public void Share()
    {
        Log("share " + JAllIDS.moregameUrl);
    }

    public void ShowFreeCredit()
    {
        Log("free credit " + JAllIDS.urlxml);
    }

    public void ShowBanner()
    {
        Log("show banner " + JAllIDS.bannerId);
    }

    public void HideBanner()
    {
        Log("hide banner " + JAllIDS.bannerId);
    }

    public void ShowCSmallBanner()
    {
        Log("show small banner " + JAllIDS.bannerId);
    }

    public void ShowGPlus()
    {
        Log("show G+ button");
    }

    public void HideGPlus()
    {
        Log("hide G+ button");
    }

    public void InitStore()
    {
        Log("init store");
    }

    public void ShowBigAd()
    {
        Log("big ad " + JAllIDS.intId);
    }

    public void SignInGoogle()
    {
        Log("Google sign-in: not connected");
    }

    public void SignInFacebook()
    {
        Log("Facebook sign-in " + JAllIDS.facebookPage + ": not connected");
    }

    public bool IsConnectedWithGoogle()
    {
        return isSignedIn;
    }

    public bool IsConnectedWithFacebook()
    {
        return isSignedIn;
    }

    public void PurchaseItem(int itemNo)
    {
        Log("purchase item " + itemNo + ": unpaid");
    }

    // Records the subscription that the YouTube page would take.
    public void OnYoutubeSubscribeClick()
    {
        PlayerPrefs.SetString("IsSubscribeChannel", "true");
        Log("subscribe " + JAllIDS.youtubesubUrl);
    }
}

public class JNotification : MonoBehaviour
{
    public static JNotification instance;

    void Awake()
    {
        instance = this;
    }

    public void ToastMessage(string message)
    {
        Debug.Log("Toast: " + message);
    }
}
