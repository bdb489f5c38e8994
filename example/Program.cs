// The start: plays the rest of the host's part. Registers the scenes, loads Menu and runs the game on the
// commands read from standard input, one a line, until the input ends or the game quits.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs the game from text commands. Main registers the scenes, turns Application.quitting into the
/// quit flag, asks for Menu and runs two frames before reading input. Each line then goes to
/// Execute, which splits it into words, lets Run act on them, prints any exception and runs one
/// more frame. Run handles wait and key itself and applies every other verb to the first active
/// object whose name is the second word.
/// </summary>
public static class Program
{
    static bool quit;

    public static void Main()
    {
        Scenes.Register();
        Application.quitting += () => quit = true;
        Application.LoadLevel("Menu");
        // Two frames: the first ends by building Menu, because a requested scene loads only at the
        // end of a frame, and the second gives its scripts Start and Update.
        Host.Run(0.04f);
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
            Execute(line);
    }

    // One command, then one frame.
    public static void Execute(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Blank and one-word lines are skipped without running a frame.
        if (w.Length < 2)
            return;
        try
        {
            Run(w);
        }
        catch (Exception e)
        {
            Console.WriteLine(e.GetType().Name + ": " + e.Message);
        }
        Host.Run(0.02f);
    }

    static void Run(string[] w)
    {
        if (w[0] == "wait")
        {
            // Runs round(seconds / 0.02) frames, at least one: "wait 1" gives 50 frames, plus the
            // one that Execute adds.
            Host.Run(float.Parse(w[1], CultureInfo.InvariantCulture));
            return;
        }
        if (w[0] == "key")
        {
            // Input.GetKeyDown reports the key only during the next frame, the one that Execute
            // runs.
            Host.Press(Enum.Parse<KeyCode>(w[1]));
            return;
        }
        GameObject obj = GameObject.Find(w[1]);
        if (obj == null)
            Console.WriteLine("no active object " + w[1]);
        else if (w[0] == "click")
            obj.GetComponent<Button>().onClick.Invoke();
        else if (w[0] == "send" && w[2] == "OnCallBackPurchasedItem")
            Console.WriteLine("purchases are granted only by the billing service");
        else if (w[0] == "send")
            obj.SendMessage(w[2], w.Length > 3 ? Arg(w[3]) : null);
        else if (w[0] == "slide")
            obj.GetComponent<Slider>().value = float.Parse(w[2], CultureInfo.InvariantCulture);
        else if (w[0] == "enter")
            obj.SendMessage("OnTriggerEnter", GameObject.FindWithTag("Player").GetComponent<Collider>());
        else if (w[0] == "show")
            Show(obj.transform, string.Empty);
        else
            Console.WriteLine("unknown command " + w[0]);
    }

    static object Arg(string word)
    {
        int i;
        float f;
        // "3" gives an int and "0.5" a float; anything else stays a string.
        if (int.TryParse(word, out i))
            return i;
        if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
            return f;
        return word;
    }

    static void Show(Transform t, string indent)
    {
        string line = indent + t.gameObject.name;
        Vector3 s = t.localScale;
        if (s != Vector3.one)
            line += string.Format(CultureInfo.InvariantCulture, " scale={0},{1},{2}", s.x, s.y, s.z);
        Text text = t.GetComponent<Text>();
        if (text != null)
            line += " text=\"" + text.text + "\"";
        Image image = t.GetComponent<Image>();
        if (image != null && image.sprite != null)
            line += " sprite=" + image.sprite.name;
        Console.WriteLine(line);
        foreach (Transform child in t)
        {
            if (child.gameObject.activeInHierarchy)
                Show(child, indent + "  ");
        }
    }
}
