/*
 * Scenario tests of the InGame scene that Scenes.BuildInGame builds, run through the Play helper.
 * Each test sets saved data as the scene starts, then waits, sends messages to named objects,
 * enters trigger zones or presses keys. It then checks which objects are active, page scales and
 * texts, saved values, timeScale and the log.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InGameTests
{
    [Fact]
    public void G1_LevelStart()
    {
        // Level 4 with player 3 should show only handler 4, hide other player sets, use skyBox4
        // and have the camera follow car 3.
        Play.Start("InGame", () => { GameData.SetLevel(4); GameData.SetCurrentPlayerTo(3); });
        Assert.NotNull(Play.Find("_LevelsHandler4"));
        Assert.Null(Play.Find("_LevelsHandler1"));
        Assert.Null(Play.Find("playerAndAISet1"));
        Assert.Equal("skyBox4", RenderSettings.skybox.name);
        Assert.Same(Play.Car(3).transform, Play.Find("MainCamera").GetComponent<RCC_Camera>().playerCar);
        Assert.Null(Play.Find("pauseBtn"));
        // At 3.1 s the first countdown image shows, and the fourth needs about 3 s more. A second
        // after that, the AI's top speed rises from 0 to 15.
        Play.Do("wait 3.1");
        Assert.NotNull(Play.Find("pauseBtn"));
        Assert.NotNull(Play.Find("coutingImage0"));
        Assert.Null(Play.Find("coutingImage3"));
        Play.Do("wait 3");
        Assert.NotNull(Play.Find("coutingImage3"));
        RCC_AICarController ai = Play.Find("_AI0").GetComponent<RCC_AICarController>();
        Assert.Equal(0, ai.maximumSpeed);
        Assert.Same(Play.In("_LevelsHandler4", "currentWayPointsContainer").GetComponent<RCC_AIWaypointsContainer>(), ai.waypointsContainer);
        Play.Do("wait 1");
        Assert.Equal(15, ai.maximumSpeed);
        Assert.Null(Play.Find("helpPage"));
        // Only level 1 opens the help page, which stops time until OnCloseHelp.
        GameData.SetLevel(1);
        Play.Load("InGame");
        Assert.NotNull(Play.Find("helpPage"));
        Assert.Equal(0, Time.timeScale);
        Play.Do("send GameManager OnCloseHelp");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void G2_Pause()
    {
        Play.Start("InGame", () => GameData.SetLevel(2));
        // Pausing hides the pause button and sets timeScale and listener volume to 0. OnResume
        // puts them all back to 1, and Escape also closes the page.
        Play.Do("wait 3.5", "send GameManager ShowPausePage");
        Assert.NotNull(Play.Find("pausePage"));
        Assert.Null(Play.Find("pauseBtn"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        Play.Do("send GameManager OnResume");
        Assert.Null(Play.Find("pausePage"));
        Assert.NotNull(Play.Find("pauseBtn"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        Play.Do("send GameManager ShowPausePage", "key Escape");
        Assert.Null(Play.Find("pausePage"));
    }

    [Fact]
    public void G3_RetryAndHome()
    {
        Play.Start("InGame", () => GameData.SetLevel(2));
        GameManager first = GameManager.instance;
        Play.Do("wait 1", "send GameManager OnRetry");
        // Retry shows the loading page first. 3.1 s later the scene is rebuilt, so the first
        // GameManager tests false as a destroyed Unity object and a new instance is set.
        Assert.NotNull(Play.Find("loadingPage"));
        Play.Do("wait 3.1");
        Assert.False(first);
        Assert.True(GameManager.instance);
        Play.Do("send GameManager OnHome", "wait 0.5");
        // Half a second after OnHome, the 10-dot loading bar is partly green, and Menu is loaded
        // within the next second.
        Assert.InRange(Play.Dots("step"), 1, 9);
        Play.Do("wait 1");
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void G4_FinishZone()
    {
        Play.Start("InGame");
        // On level 1 the finish effects come one after another and the AI cars stop. About four
        // seconds later the complete page opens at full scale with 800 points, three stars and
        // level 2 unlocked, and the score is sent out.
        Play.Do("send GameManager OnCloseHelp", "wait 8", "enter FinishZone", "wait 0.25");
        Assert.NotNull(Play.Find("effectObjs0"));
        Assert.Null(Play.Find("effectObjs1"));
        Play.Do("wait 0.5");
        Assert.NotNull(Play.Find("effectObjs2"));
        Assert.All(Play.All<RCC_AICarController>(), ai => Assert.False(ai.enabled));
        Play.Do("wait 3.5");
        Assert.Equal(1, Play.Scale("levelcompletePage"));
        Assert.Equal("800", Play.Text("scoreTxt"));
        Assert.Equal("800", Play.Text("totalScoreTxt"));
        Assert.Equal(800, GameData.GetBestScoreOfLevel(1));
        Assert.Equal(3, GameData.GetStarsOfLevel(1));
        Assert.True(GameData.IsLevelUnLock(2));
        Assert.Equal(2, GameData.GetLevel());
        Assert.True(Play.Logged("JAllCalls: unlock achievement 2"));
        Assert.True(Play.Logged("JAllCalls: submit score 800"));
    }

    [Fact]
    public void G4_ScoreBandsByTimeKeepTheBest()
    {
        // Level 2 scores 1600, 1000 and 500 as the second argument of Finish rises from 8 to 40 to
        // 70. A saved best of 1600 outlives the lower 1000.
        Play.Finish(2, 8);
        Assert.Equal("1600", Play.Text("scoreTxt"));
        Play.Finish(2, 40, () => GameData.SetBestScoreOfLevel(2, 1600));
        Assert.Equal("1000", Play.Text("scoreTxt"));
        Assert.Equal(1600, GameData.GetBestScoreOfLevel(2));
        Play.Finish(2, 70);
        Assert.Equal("500", Play.Text("scoreTxt"));
    }

    [Fact]
    public void G5_AfterCompletion()
    {
        Play.Finish(1, 8);
        // The bonus offered is 400 coins, half of level 1's 800 points. Claiming it adds 400, and
        // the menu then shows panel_LS at x 0, moved from the 1424 that Scenes set.
        Play.Do("send GameManager OnNextCom", "wait 0.5");
        Assert.Equal(1, Play.Scale("levelBonusObj"));
        Assert.Equal("400", Play.Text("coinsEarnTxt"));
        Play.Do("send GameManager OnClaimLevelReward", "wait 2.5");
        Assert.Equal(400, GameData.GetCoins());
        Assert.Equal(0, Play.X("panel_LS"));
    }

    [Fact]
    public void G5_DoubleBonusAndNoBonusOnReplay()
    {
        Play.Finish(1, 8);
        // Doubling gives 800 coins. Replaying level 1 with level 2 already unlocked goes straight
        // back to the menu.
        Play.Do("send GameManager OnNextCom", "wait 0.5", "send GameManager OnClaimDoubleReward", "wait 1.5");
        Assert.Equal(800, GameData.GetCoins());
        Assert.Equal("Menu", Application.loadedLevelName);
        Play.Finish(1, 8, () => GameData.SetLevelLockTo("true", 2));
        Play.Do("send GameManager OnNextCom", "wait 1.5");
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void G6_Crash()
    {
        // Sound is switched on so the chain-break audio is logged. The save-me page is still at
        // scale 0 after 1.5 s and fully open a second later, and closing it leads to the failed
        // page.
        Play.Start("InGame", () => { GameData.SetLevel(2); PlayerPrefs.SetString("Sound", "On"); });
        Play.Do("wait 8", "send GameManager OnLevelFailedByCrash", "wait 1.5");
        Assert.True(Play.Logged("chainBreak plays"));
        Assert.False(Play.Car(1).enabled);
        Assert.Equal(0, Play.Scale("saveMeObj"));
        Play.Do("wait 1");
        Assert.Equal(1, Play.Scale("saveMeObj"));
        Play.Do("send GameManager OnCloseSaveMe", "wait 2.6");
        Assert.Equal(0, Play.Scale("saveMeObj"));
        Assert.Equal(1, Play.Scale("levelFailedPage"));
    }

    [Fact]
    public void G7_SavePoint()
    {
        Play.Start("InGame", () => GameData.SetLevel(2));
        Play.Do("wait 8");
        foreach (RCC_AICarController ai in Play.All<RCC_AICarController>())
            ai.currentWaypoint = 5;
        // Entering the save point removes it. After a crash and a continue through save-me, the
        // car is placed at the save point's (0, 0, 100), and each AI car that was at waypoint 5 is
        // at 7 two seconds later.
        Play.Do("enter SavePoint");
        Assert.Null(Play.Find("SavePoint"));
        Play.Do("send GameManager OnLevelFailedByCrash", "wait 2.5", "send GameManager OnContinueWithSaveMe", "wait 3.1");
        Assert.Equal(new Vector3(0, 0, 100), Play.Car(1).transform.position);
        Play.Do("wait 2");
        Assert.All(Play.All<RCC_AICarController>(), ai => Assert.Equal(7, ai.currentWaypoint));
    }

    [Fact]
    public void G8_LevelFailed()
    {
        Play.Start("InGame", () => GameData.SetLevel(2));
        Play.Do("wait 8", "send GameManager OnJainBreaked", "wait 2.5");
        Assert.True(Play.Logged("chainBreak plays"));
        Assert.Equal(1, Play.Scale("saveMeObj"));
        Play.Do("send GameManager OnLevelFailed", "wait 0.5");
        Assert.Equal(1, Play.Scale("levelFailedPage"));
        Assert.False(Play.Car(1).enabled);
        Play.Load("InGame");
        // Once the finish zone has been entered, OnLevelFailed no longer shows the failed page or
        // disables the car.
        Play.Do("enter FinishZone", "send GameManager OnLevelFailed", "wait 0.5");
        Assert.Equal(0, Play.Scale("levelFailedPage"));
        Assert.True(Play.Car(1).enabled);
    }

    [Fact]
    public void G9_StarZone()
    {
        Play.Start("InGame", () => GameData.SetLevel(2));
        Play.Do("enter StarZone");
        Assert.Null(Play.Find("StarZone"));
        Assert.True(Play.Logged("starAudio plays"));
    }

    [Fact]
    public void G10_UpDownSlider()
    {
        Play.Start("InGame", () => GameData.SetLevel(2));
        Transform plane = Play.Find("rotateObj").transform;
        // Half the slider tilts rotateObj to 22.5 degrees about x, and OnStop resets both the
        // slider and the angle to 0.
        Play.Do("wait 3.1", "slide updownSlider 0.5");
        Assert.Equal(22.5f, plane.eulerAngles.x, 3);
        Play.Do("send GameManager OnStop", "wait 0.5");
        Assert.Equal(0, Play.Find("updownSlider").GetComponent<Slider>().value);
        Assert.Equal(0, plane.eulerAngles.x);
    }

    [Fact]
    public void G11_WatchForCoins()
    {
        Play.Start("InGame", () => GameData.SetLevel(2));
        Play.Do("send GameManager OnWatchToGetCoins");
        Assert.Equal(500, GameData.GetCoins());
        Assert.Equal("You just reward some Coins", Play.Text("destMTxt"));
    }

    [Fact]
    public void G12_IntroCam()
    {
        Play.Start("InGame", () => GameData.SetLevel(2));
        // With the main camera pitched 20 degrees, half a second into StartCounting the intro
        // camera's animator is off. The camera then sits between the two cameras' heights, pitched
        // between 0.5 and 1 degree, and it is gone 0.6 s later.
        Play.Find("MainCamera").transform.rotation = Quaternion.Euler(20, 0, 0);
        Play.Do("send IntroCam StartCounting", "wait 0.5");
        Assert.False(Play.Find("IntroCam").GetComponent<Animator>().enabled);
        Assert.InRange(Play.Find("IntroCam").transform.position.y, 6, 59);
        Assert.InRange(Play.Find("IntroCam").transform.eulerAngles.x, 0.5f, 1);
        Play.Do("wait 0.6");
        Assert.Null(Play.Find("IntroCam"));
    }

    [Fact]
    public void G13_ChainedTrain()
    {
        // On level 3 the train moves and comes to a stop within 8 s, and the level scores 2400
        // only after a further 2.5 s.
        Play.Start("InGame", () => GameData.SetLevel(3));
        Transform train = Play.Find("ChainedTrain").transform;
        Play.Do("wait 3");
        Assert.InRange(train.position.z, 20, 40);
        Play.Do("wait 5");
        float stop = train.position.z;
        Play.Do("wait 1");
        Assert.Equal(stop, train.position.z);
        Assert.Equal(0, Play.Scale("levelcompletePage"));
        Play.Do("wait 2.5");
        Assert.Equal("2400", Play.Text("scoreTxt"));

        // Turned off the world's forward axis, the train still sees the finish point ahead of it.
        Play.Start("InGame", () => GameData.SetLevel(3));
        train = Play.Find("ChainedTrain").transform;
        // With the train turned 90 degrees about y and the finish wall moved to x 140 and turned
        // to face x, the train must stop with x between 85 and 95.
        train.rotation = Play.Find("ChainedTrainRaycast").transform.rotation = Quaternion.Euler(0, 90, 0);
        Transform finish = Play.Find("ChainedTrainFinishPoint").transform;
        finish.position = new Vector3(140, 0, 0);
        finish.localScale = new Vector3(1, 10, 10);
        Play.Do("wait 10");
        Assert.InRange(train.position.x, 85, 95);
    }

    [Fact]
    public void G14_Chain()
    {
        Play.Start("InGame", () => GameData.SetLevel(2));
        Play.Do("wait 0.1");
        GameObject[] links = Play.Find("chain").GetComponent<CreatChain>().chains;
        // Each link's joint should connect to the next link's rigidbody and the last link's to
        // none, and the first link should follow the player car.
        for (int i = 0; i < 3; i++)
            Assert.Same(links[i + 1].GetComponent<Rigidbody>(), links[i].GetComponent<ConfigurableJoint>().connectedBody);
        Assert.Null(links[3].GetComponent<ConfigurableJoint>().connectedBody);
        Play.Car(1).transform.position = new Vector3(3, 0, 0);
        Play.Do("wait 0.1");
        Assert.Equal(new Vector3(3, 0, 0), links[0].transform.position);
    }

    [Fact]
    public void G15_InGameServices()
    {
        Play.Start("InGame", () => GameData.SetLevel(2));
        // Play.Logged has to match part of a line here, because the lines logged for more games,
        // rate, share, subscribe and free credit go on with an id or link.
        foreach (string m in new[] { "OnMoreGames", "OnLeaderBoard", "OnAchievements", "OnRate", "OnShare", "YouTubeScribeClick", "FreeCredit" })
            Play.Do("send GameManager " + m);
        foreach (string call in new[] { "more games", "show leaderboard", "show achievements", "rate", "share", "subscribe", "free credit" })
            Assert.True(Play.Logged("JAllCalls: " + call));
    }
}
