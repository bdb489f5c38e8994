/*
 * Checks single scripts and the saved-data helpers. Each test starts a scene through Play, then
 * adds its own objects or calls GameData directly, and asserts on sprites, found objects and the
 * log.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ComponentTests
{
    [Fact]
    public void C1_CarFeatureStep()
    {
        Play.Start("Menu");
        CarFeatureStep step = new GameObject("bar").AddComponent<CarFeatureStep>();
        step.green = new Sprite();
        step.gray = new Sprite();
        step._images = new[] { "a", "b", "c" }.Select(n => new GameObject(n).AddComponent<Image>()).ToArray();
        // Set(2) on three images should make the first two green and leave the third gray.
        step.Set(2);
        Assert.Equal(new[] { step.green, step.green, step.gray }, step._images.Select(i => i.sprite));
    }

    [Fact]
    public void C2_JButton()
    {
        Play.Start("InGame", () => GameData.SetLevel(2));
        Play.Do("wait 3.1");
        // Each message sent to pauseBtn pairs with the sprite name at the same index.
        string[] methods = { "OnPressed", "OnNormal", "OnDisabled", "OnOver" }, sprites = { "pressed", "normal", "disable", "Onver" };
        for (int i = 0; i < methods.Length; i++)
        {
            Play.Do("send pauseBtn " + methods[i]);
            Assert.Equal(sprites[i], Play.Sprite("pauseBtn"));
        }
    }

    [Fact]
    public void C3_DestroyOnTime()
    {
        Play.Start("Menu");
        // With time 1, the object must still exist at 0.9 s and be gone by 1.1 s.
        new GameObject("spark").AddComponent<DestroyOnTime>().time = 1;
        Play.Do("wait 0.9");
        Assert.NotNull(Play.Find("spark"));
        Play.Do("wait 0.2");
        Assert.Null(Play.Find("spark"));
    }

    [Fact]
    public void C4_TestScript()
    {
        Play.Start("Menu");
        new GameObject("probe").AddComponent<TestScript>();
        // The wall stands 5 units ahead of the probe along z.
        new GameObject("wall").AddComponent<Collider>().transform.position = new Vector3(0, 0, 5);
        Play.Do("wait 0.02");
        Assert.True(Play.Logged("Found an object - distance: 4.5"));
    }

    [Fact]
    public void C5_GameData()
    {
        Play.Start("Menu");
        // With nothing saved, level 1 and player 1 count as unlocked and number 2 as locked, the
        // current level and player are 1, and multiplayer is not bought.
        Assert.True(GameData.IsLevelUnLock(1));
        Assert.False(GameData.IsLevelUnLock(2));
        Assert.True(GameData.IsPlayerUnlock(1));
        Assert.False(GameData.IsPlayerUnlock(2));
        Assert.Equal(1, GameData.GetLevel());
        Assert.Equal(1, GameData.GetCurrentPlayer());
        Assert.False(GameData.IsMultiplayerPurchased());
        GameData.SetLevelLockTo("true", 2);
        GameData.SetPlayerLockTo("true", 2);
        Assert.True(GameData.IsLevelUnLock(2));
        Assert.True(GameData.IsPlayerUnlock(2));
        // The lock flag takes the strings "true" and "false", and "false" locks level 2 again.
        GameData.SetLevelLockTo("false", 2);
        Assert.False(GameData.IsLevelUnLock(2));
    }
}
