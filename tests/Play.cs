/*
 * Runs the game for tests from a known state and reads it back by object name. Start resets
 * preferences, time scale, volume and static fields, runs the caller's setup, registers scenes,
 * captures console output and then loads the scene. Do passes text commands to Program.Execute.
 * The reader helpers find objects and return texts, sprite names, positions, scales and counts of
 * active objects.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game as the example host does: from cleared PlayerPrefs and Time.timeScale 1, a scene of example/
// loaded through Application.LoadLevel, then the host's commands.
static class Play
{
    /// <summary>
    /// Holds all console output since the last Start, which Logged searches by substring.
    /// </summary>
    static StringWriter log;

    public static void Start(string scene, Action setup = null)
    {
        // Setup runs after the reset, so the values it saves survive, and before the load, so the
        // scene sees them.
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        AudioListener.volume = 1;
        Menu.isMultiplayer = false;
        GameManager.savePosition = Vector3.zero;
        if (setup != null)
            setup();
        Scenes.Register();
        log = new StringWriter();
        Console.SetOut(log);
        Load(scene);
    }

    public static void Load(string scene)
    {
        Application.LoadLevel(scene);
        Host.Run(0.04f);
    }

    // The level played from its start to its complete page, the car at the finish zone after the seconds given.
    public static void Finish(int level, int seconds, Action setup = null)
    {
        Start("InGame", () => { GameData.SetLevel(level); if (setup != null) setup(); });
        Do("send GameManager OnCloseHelp", "wait " + seconds, "enter FinishZone", "wait 4");
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands)
            Program.Execute(command);
    }

    public static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    // A child, active or not, of an active object.
    public static GameObject In(string parent, string child)
    {
        // Only direct children are searched, and Find(parent) must return an active object or this
        // throws.
        foreach (Transform t in Find(parent).transform)
        {
            if (t.gameObject.name == child)
                return t.gameObject;
        }
        return null;
    }

    public static T[] All<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectsOfType<T>();
    }

    public static string Text(string name, string child = null)
    {
        // If an object or child is missing, the readers throw a NullReferenceException instead of
        // returning a default.
        return (child == null ? Find(name) : In(name, child)).GetComponent<Text>().text;
    }

    public static string Sprite(string name)
    {
        return Find(name).GetComponent<Image>().sprite.name;
    }

    public static float X(string name)
    {
        // X reads the world position, while Scale reads only the local x scale.
        return Find(name).transform.position.x;
    }

    public static float Scale(string name)
    {
        return Find(name).transform.localScale.x;
    }

    public static int Shown(GameObject[] objects)
    {
        return objects.Count(o => o.activeInHierarchy);
    }

    public static int Dots(string step)
    {
        return Shown(Find(step).GetComponent<FeatureStep>().greenDots);
    }

    public static RCC_CarControllerV3 Car(int vehicle)
    {
        return In("playerAndAISet" + vehicle, "playerController").GetComponent<RCC_CarControllerV3>();
    }

    public static bool Logged(string text)
    {
        return log.ToString().Contains(text);
    }
}
