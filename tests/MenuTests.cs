/*
 * Drives the Menu scene through Play's commands and checks what the player sees and what GameData
 * stores. Each test starts from cleared preferences through Play.Start. It may seed GameData in
 * the setup callback before the scene loads, then sends messages, clicks and waits, and asserts on
 * positions, scales, texts, sprite names, logged service calls and saved values. Several asserts
 * check a state that only appears after a delay or animation, so the wait times in each command
 * list are part of what the test checks.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Tests share the static GameData, Menu.instance and the captured console, so each one relies on
/// Play.Start resetting that state and on test parallelization being disabled.
/// </summary>
public class MenuTests
{
    [Fact]
    public void M1_MenuOpens()
    {
        // Setup runs after preferences are cleared and before the scene loads, so the coin text
        // already reads 1234 once the menu is up.
        Play.Start("Menu", () => GameData.SetCoins(1234));
        Play.Do("wait 2");
        Assert.Equal(1, Play.Scale("playBtn_Menu"));
        Assert.Equal(1, Play.Scale("freecoin_Menu"));
        Assert.Equal("1234", Play.Text("coinsTxt"));
        Assert.Equal("onTexture", Play.Sprite("MusicOnOff"));
        Assert.Equal("onTexture", Play.Sprite("SoundOnOff"));
        // panel_LS starts at x 1424. Loading the menu again with ComeFrom set to "Com" brings it
        // to x 0 and shrinks the play button to scale 0.
        Assert.Equal(1424, Play.X("panel_LS"));
        GameData.SetComeFrom("Com");
        Play.Load("Menu");
        Play.Do("wait 1.5");
        Assert.Equal(0, Play.X("panel_LS"));
        Assert.Equal(0, Play.Scale("playBtn_Menu"));
    }

    [Fact]
    public void M2_Navigation()
    {
        // quit is set only by the Application.quitting handler. That handler is attached just
        // around OnYesExit, so it cannot fire during later tests.
        bool quit = false;
        Action onQuit = () => quit = true;
        Play.Start("Menu");
        Play.Do("wait 1", "send Menu OnPlayAtMenu", "wait 1.5");
        Assert.Equal(0, Play.X("panel_LS"));
        // Clicking level 1 opens panel_PS. One back event returns it to x 1424 while panel_LS
        // stays at 0, so back steps out one panel at a time.
        Play.Do("click LevelButton1", "wait 1.5", "send Menu HandleBackEvent", "wait 1.5");
        Assert.Equal(1424, Play.X("panel_PS"));
        Assert.Equal(0, Play.X("panel_LS"));
        Play.Do("send Menu HandleBackEvent", "wait 1.5");
        Assert.Equal(1424, Play.X("panel_LS"));
        Play.Do("send Menu OnSettingsClick", "wait 1.5");
        Assert.Equal(1, Play.Scale("settingPage"));
        Play.Do("send Menu HandleBackEvent", "wait 1.5");
        Assert.Equal(0, Play.Scale("settingPage"));
        Assert.Equal(1, Play.Scale("playBtn_Menu"));
        // With no panel or settings page open, a back event shows exitPage, and the first Escape
        // closes it again.
        Play.Do("send Menu HandleBackEvent");
        Assert.NotNull(Play.Find("exitPage"));
        Play.Do("key Escape");
        Assert.Null(Play.Find("exitPage"));
        Play.Do("key Escape");
        Application.quitting += onQuit;
        Play.Do("send Menu OnYesExit");
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void M3_LevelButton()
    {
        // Level 1 gets two stars and a best score of 800 before the load. Level 12 gets nothing,
        // so it shows the empty score and stays locked.
        Play.Start("Menu", () => { GameData.SetStarsOfLevel(1, 2); GameData.SetBestScoreOfLevel(1, 800); });
        Play.Do("wait 0.5");
        Assert.Equal("Level 01", Play.Text("LevelButton1", "levelText"));
        Assert.Equal("800", Play.Text("LevelButton1", "bestScoreTxt"));
        // The watch count differs per level: 2X for level 1 and 6X for level 12.
        Assert.Equal("WATCH 2X TO", Play.Text("LevelButton1", "watchCountText"));
        Assert.False(Play.In("LevelButton1", "lockObj").activeInHierarchy);
        Assert.Equal(2, Play.Shown(Play.Find("LevelButton1").GetComponent<LevelButton>().stars));
        Assert.Equal("Level 12", Play.Text("LevelButton12", "levelText"));
        Assert.Equal("---", Play.Text("LevelButton12", "bestScoreTxt"));
        Assert.Equal("WATCH 6X TO", Play.Text("LevelButton12", "watchCountText"));
        Assert.True(Play.In("LevelButton12", "lockObj").activeInHierarchy);
    }

    [Fact]
    public void M4_LevelButtons()
    {
        Play.Start("Menu");
        Play.Do("wait 0.5");
        // LevelButtons has its own child names (leveltext, unlockObj, playObj), and on fresh data
        // level 2 shows no play object.
        Assert.Equal("LEVEL-2", Play.Text("LevelButtons2", "leveltext"));
        Assert.Equal("---", Play.Text("LevelButtons2", "bestScoreTxt"));
        Assert.False(Play.In("LevelButtons2", "playObj").activeInHierarchy);
        // The unlock only takes effect after a delay, so the check follows a 1.1 second wait.
        Play.Do("click unlockObj", "wait 1.1");
        Assert.True(GameData.IsLevelUnLock(2));
        GameData.SetStarsOfLevel(2, 1);
        GameData.SetBestScoreOfLevel(2, 1000);
        // Reloading rebuilds the button from saved data. It then shows one star and the 1000 score
        // and hides unlockObj.
        Play.Load("Menu");
        Assert.False(Play.In("LevelButtons2", "unlockObj").activeInHierarchy);
        Assert.Equal("1000", Play.Text("LevelButtons2", "bestScoreTxt"));
        Assert.Equal(1, Play.Shown(Play.Find("LevelButtons2").GetComponent<LevelButtons>().stars));
        Play.Do("wait 0.5", "click playObj", "wait 1.5");
        Assert.Equal(2, GameData.GetLevel());
        Assert.Equal(0, Play.X("panel_PS"));
    }

    [Fact]
    public void M5_UnlockedLevel()
    {
        // Marking level 5 unlocked before the load lets a single click select it and move panel_PS
        // to x 0.
        Play.Start("Menu", () => GameData.SetLevelLockTo("true", 5));
        Play.Do("wait 0.5", "click LevelButton5", "wait 1.5");
        Assert.Equal(5, GameData.GetLevel());
        Assert.Equal(0, Play.X("panel_PS"));
    }

    [Fact]
    public void M6_LockedLevel()
    {
        Play.Start("Menu");
        // On fresh data level 4 is locked. Clicking it first shows PLEASE WAIT with a retry
        // button; after 1.1 seconds the level unlocks and an OK message appears, while the
        // selected level stays 1.
        Play.Do("wait 0.5", "click LevelButton4");
        Assert.Equal("PLEASE WAIT!", Play.Text("destTTxt"));
        Assert.NotNull(Play.Find("retryBtn"));
        Play.Do("wait 1.1");
        Assert.True(GameData.IsLevelUnLock(4));
        Assert.False(Play.In("LevelButton4", "lockObj").activeInHierarchy);
        Assert.Equal("You just unlock a new Level", Play.Text("destMTxt"));
        Assert.NotNull(Play.Find("okGroup"));
        Assert.Equal(1, GameData.GetLevel());
    }

    [Fact]
    public void M7_VehicleSelection()
    {
        Play.Start("Menu");
        // Vehicle 1 shows first. OnNextPlayer moves to vehicle 2, which is locked, so it shows a
        // 10,000 price and a 3X watch count instead of a play button.
        Play.Do("wait 0.5", "send Menu OnNextPlayer");
        Assert.NotNull(Play.Find("players2"));
        Assert.Null(Play.Find("players1"));
        // Dots counts the active green dots on each stat bar of the shown vehicle.
        Assert.Equal(new[] { 8, 15, 10, 5 }, new[] { "accelStep", "maxSpeedStep", "handlingStep", "resistanceStep" }.Select(Play.Dots));
        Assert.Null(Play.Find("playBtn_PS"));
        Assert.Equal("10,000", Play.Text("buyText_PS"));
        Assert.Equal(" 3X", Play.Text("watchNTxt"));
        Play.Do("wait 0.3", "send Menu OnPrePlayer");
        Assert.NotNull(Play.Find("playBtn_PS"));
        Assert.Null(Play.Find("buyBtn"));
        // Stepping back from vehicle 1 wraps to vehicle 9, and stepping forward from 9 wraps back
        // to 1.
        Play.Do("wait 0.3", "send Menu OnPrePlayer");
        Assert.NotNull(Play.Find("players9"));
        Assert.Equal("1,00,000", Play.Text("buyText_PS"));
        Play.Do("wait 0.3", "send Menu OnNextPlayer");
        Assert.NotNull(Play.Find("players1"));
    }

    [Fact]
    public void M8_BuyVehicle()
    {
        // With 12000 coins, buying vehicle 2 at 10,000 leaves 2000. Vehicle 3 then cannot be
        // bought, the balance stays 2000, and the yes button of the insufficient-coins popup opens
        // storePage.
        Play.Start("Menu", () => GameData.SetCoins(12000));
        Play.Do("wait 0.5", "send Menu OnNextPlayer", "wait 0.3", "send Menu OnBuyPlayer");
        Assert.True(GameData.IsPlayerUnlock(2));
        Assert.Equal(2000, GameData.GetCoins());
        Assert.Equal("You just unlock a new Vehicle", Play.Text("destMTxt"));
        Assert.NotNull(Play.Find("playBtn_PS"));
        Play.Do("wait 0.3", "send Menu OnNextPlayer", "wait 0.3", "send Menu OnBuyPlayer");
        Assert.False(GameData.IsPlayerUnlock(3));
        Assert.Equal(2000, GameData.GetCoins());
        Assert.Equal("INSUFFICIENT COINS!", Play.Text("destTTxt"));
        Play.Do("wait 0.3", "click yesBtn");
        Assert.NotNull(Play.Find("storePage"));
    }

    [Fact]
    public void M9_WatchToUnlockVehicle()
    {
        Play.Start("Menu");
        // The reward unlock lands between 3.5 and 4 seconds after OnWatchToUnlockPlayer, so the
        // first check must still see vehicle 3 locked.
        Play.Do("wait 0.5", "send Menu OnNextPlayer", "wait 0.3", "send Menu OnNextPlayer", "send Menu OnWatchToUnlockPlayer", "wait 3.5");
        Assert.False(GameData.IsPlayerUnlock(3));
        Play.Do("wait 0.5");
        Assert.True(GameData.IsPlayerUnlock(3));
        Assert.NotNull(Play.Find("playBtn_PS"));
    }

    [Fact]
    public void M10_PlayVehicle()
    {
        Play.Start("Menu", () => GameData.SetPlayerLockTo("true", 2));
        Play.Do("wait 0.5", "send Menu OnNextPlayer", "wait 0.3", "send Menu OnPlayAtPS", "wait 0.5");
        Assert.Equal(2, GameData.GetCurrentPlayer());
        // The step object is read during the 0.5 second wait after OnPlayAtPS, and its dot count
        // is only bounded to between 1 and 9. A second later InGame is loaded with the set for
        // vehicle 2.
        Assert.InRange(Play.Dots("step"), 1, 9);
        Play.Do("wait 1");
        Assert.Equal("InGame", Application.loadedLevelName);
        Assert.NotNull(Play.Find("playerAndAISet2"));
    }

    [Fact]
    public void M11_Settings()
    {
        // Counts live click objects by their instantiated clone name.
        Func<int> clicks = () => Play.All<Transform>().Count(t => t.gameObject.name == "Click(Clone)");
        Play.Start("Menu");
        Play.Do("wait 1", "send Menu OnSettingsClick", "wait 1.5");
        Assert.Equal(1, Play.Scale("settingPage"));
        Play.Do("send MusicOnOff SwitchMusic");
        Assert.Equal("OffTexture", Play.Sprite("MusicOnOff"));
        Assert.False(Play.Find("bgSOurce").GetComponent<AudioSource>().enabled);
        Play.Do("send MusicOnOff SwitchMusic");
        Assert.Equal("onTexture", Play.Sprite("MusicOnOff"));
        Assert.True(Play.Find("bgSOurce").GetComponent<AudioSource>().enabled);
        Play.Do("send SoundOnOff SwitchSound");
        Assert.Equal("OffTexture", Play.Sprite("SoundOnOff"));
        // Exactly one Click clone exists after the switches. With sound off, the back event must
        // not add another.
        int before = clicks();
        Assert.Equal(1, before);
        Play.Do("send Menu HandleBackEvent", "wait 1.5");
        Assert.Equal(0, Play.Scale("settingPage"));
        Assert.Equal(before, clicks());
        // The sound setting survives a reload, because only Start clears preferences.
        Play.Load("Menu");
        Assert.Equal("OffTexture", Play.Sprite("SoundOnOff"));
    }

    [Fact]
    public void M12_Store()
    {
        Play.Start("Menu");
        Play.Do("wait 0.5", "send Menu OnShop", "wait 1");
        Assert.Equal(0, Play.X("storePage"));
        // The purchase is only logged as unpaid, and the balance stays 0 even after the callback
        // for item 4 is sent.
        Play.Do("send Menu PurchaseItem 4", "send Menu OnCallBackPurchasedItem 4");
        Assert.True(Play.Logged("purchase item 4: unpaid"));
        Assert.Equal(0, GameData.GetCoins());
        Play.Do("send Menu HandleBackEvent", "wait 0.5");
        // The back event moves storePage from x 0 to x 2555.
        Assert.Equal(2555, Play.X("storePage"));
    }

    [Fact]
    public void M13_PurchaseCallbacks()
    {
        string[] messages = { "Successfully purchased No Ads", "You just unlock all Vehicles", "You just unlock all Levels",
            "You just reward some Coins", "You just reward some Coins", "You just reward some Gems" };
        Play.Start("Menu");
        Play.Do("wait 0.5");
        // Each callback overwrites the message text, so it is checked right after each call. Items
        // 4 and 5 share the same message.
        for (int item = 1; item <= 6; item++)
        {
            Menu.instance.OnCallBackPurchasedItem(item);
            Assert.Equal(messages[item - 1], Play.Text("destMTxt"));
        }
        // Nothing is reset between calls, so the checks below see the combined effect of items 1
        // to 7: vehicle 9 and level 15 unlocked, 170000 coins shown, 1000 gems and multiplayer
        // bought.
        Menu.instance.OnCallBackPurchasedItem(7);
        Assert.True(GameData.IsPlayerUnlock(9));
        Assert.True(GameData.IsLevelUnLock(15));
        Assert.False(Play.In("LevelButton15", "lockObj").activeInHierarchy);
        Assert.Equal("170000", Play.Text("coinsTxt"));
        Assert.Equal(1000, GameData.GetGems());
        Assert.True(GameData.IsMultiplayerPurchased());
    }

    [Fact]
    public void M14_FreeCoins()
    {
        Play.Start("Menu");
        // Coins go from 0 to 500 after the watch reward, then to 1500 after the yes click, then to
        // 3500 after OnWatchForDouble.
        Play.Do("wait 0.5", "send Menu WatchToGet250Coins");
        Assert.Equal(500, GameData.GetCoins());
        Assert.NotNull(Play.Find("yesNoGroup"));
        Assert.Equal("You just reward some Coins", Play.Text("destMTxt"));
        Play.Do("click yesBtn");
        Assert.Equal(1500, GameData.GetCoins());
        Play.Do("send Menu OnWatchForDouble");
        Assert.Equal("3500", Play.Text("coinsTxt"));
    }

    [Fact]
    public void M15_Multiplayer()
    {
        Play.Start("Menu");
        // Without coins, multiplayer only logs an unpaid purchase of item 7 and stays in Menu.
        // With 20000 coins it spends all of them and loads InGame at level 6 with vehicle 1.
        Play.Do("send Menu OnPlayMultiplayer", "wait 4");
        Assert.True(Play.Logged("purchase item 7: unpaid"));
        Assert.Equal("Menu", Application.loadedLevelName);
        GameData.SetCoins(20000);
        Play.Do("send Menu OnPlayMultiplayer", "wait 4.5");
        Assert.Equal(0, GameData.GetCoins());
        Assert.Equal("InGame", Application.loadedLevelName);
        Assert.Equal(6, GameData.GetLevel());
        Assert.Equal(1, GameData.GetCurrentPlayer());
        Assert.NotNull(Play.Find("_LevelsHandler6"));
        Play.Load("Menu");
        // The third call, made with 0 coins after the reload, still reaches InGame.
        Play.Do("send Menu OnPlayMultiplayer", "wait 4.5");
        Assert.Equal("InGame", Application.loadedLevelName);
    }

    [Fact]
    public void M16_SignInCallbacks()
    {
        Play.Start("Menu");
        Play.Do("send Menu OnSignInWithGoogle", "send Menu OnSignInWithFacebook");
        Assert.True(Play.Logged("JAllCalls: Google sign-in"));
        Assert.True(Play.Logged("JAllCalls: Facebook sign-in"));
        // While not signed in, each callback sets the sign-in sprite and grants no coins.
        Menu.instance.OnCallBackSignWithGoogle();
        Assert.Equal("signInG", Play.Sprite("signGImage"));
        Assert.Equal(0, GameData.GetCoins());
        Menu.instance.OnCallBackSignWithFacebook();
        Assert.Equal("signInFb", Play.Sprite("signFImage"));
        Assert.Equal(0, GameData.GetCoins());
        // Once signed in, two Facebook callbacks show the sign-out sprite but grant the 250
        // first-login coins only once.
        JAllCalls.instance.isSignedIn = true;
        Menu.instance.OnCallBackSignWithFacebook();
        Menu.instance.OnCallBackSignWithFacebook();
        Assert.Equal("signOutFb", Play.Sprite("signFImage"));
        Assert.Equal(250, GameData.GetCoins());
        Assert.Equal("You just reward 250 coins for first time login", Play.Text("destMTxt"));
    }

    [Fact]
    public void M17_Services()
    {
        Play.Start("Menu");
        Assert.NotNull(Play.Find("youtubeSubs_LS"));
        // Each service call is checked through its logged line, not through any returned value.
        Play.Do("send Menu YouTubeScribeClick", "send Menu FreeCredit", "send Menu OnRate", "send Menu OnMoreGames");
        foreach (string call in new[] { "subscribe https://www.youtube.com/", "free credit", "rate", "more games" })
            Assert.True(Play.Logged("JAllCalls: " + call));
        // The subscribe callback swaps the subscribe button for the free credit button and posts a
        // coin message.
        Menu.instance.CallBackOnYouTubeSubscripe();
        Assert.NotNull(Play.Find("freecredit_LS"));
        Assert.Null(Play.Find("youtubeSubs_LS"));
        Assert.EndsWith("coins for subscribing our channel", Play.Text("destMTxt"));
    }

    [Fact]
    public void M18_Popups()
    {
        Play.Start("Menu");
        Play.Do("wait 0.5");
        // A yes/no deal popup scales PopUpManager to 1 and hides okGroup. Yes then opens storePage
        // and scales the popup back to 0.
        PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.yesNo, PopUpManager.TypeOfMessage.inAppDealAvailable);
        Play.Do("wait 0.5");
        Assert.Equal(1, Play.Scale("PopUpManager"));
        Assert.Equal("LIMITED DEAL", Play.Text("titleTxt"));
        Assert.Equal("BEST DEAL FOR YOU!", Play.Text("destTTxt"));
        Assert.Null(Play.Find("okGroup"));
        Play.Do("click yesBtn", "wait 0.5");
        Assert.NotNull(Play.Find("storePage"));
        Assert.Equal(0, Play.Scale("PopUpManager"));
        // Retry requests a rewarded video. An ok popup shows neither the yes/no group nor retry,
        // and OnClosePopUP scales the popup back to 0.
        PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.retry, PopUpManager.TypeOfMessage.pleaseWait);
        Play.Do("click retryBtn");
        Assert.True(Play.Logged("JAllCalls: rewarded video"));
        PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.insufficentGems);
        Assert.Equal("INSUFFICIENT GEMS!", Play.Text("destTTxt"));
        Assert.Null(Play.Find("yesNoGroup"));
        Assert.Null(Play.Find("retryBtn"));
        Play.Do("send PopUpManager OnClosePopUP", "wait 0.5");
        Assert.Equal(0, Play.Scale("PopUpManager"));
    }
}
