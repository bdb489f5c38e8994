// Stand-in for the iTween asset: ScaleTo, MoveTo and RotateTo as a linear tween in game time.
// A tween is a component on the tweened object; it ends exactly on the target, then sends onComplete.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeInBack,
        easeOutSine,
        easeInOutSine,
        spring
    }

    string kind;
    Vector3 from, to;
    float time, delay, elapsed;
    string onComplete;
    GameObject onCompleteTarget;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, args, "scale");
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, args, "move");
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Launch(target, args, "rotate");
    }

    static void Launch(GameObject target, Hashtable args, string kind)
    {
        foreach (iTween running in target.GetComponents<iTween>().Where(t => t.kind == kind))
            DestroyImmediate(running);
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.from = tween.to = tween.Value;
        for (int i = 0; i < 3; i++)
        {
            if (args.Contains("xyz"[i].ToString()))
                tween.to[i] = Convert.ToSingle(args["xyz"[i].ToString()]);
        }
        tween.time = args.Contains("time") ? Convert.ToSingle(args["time"])
            : args.Contains("speed") ? (tween.to - tween.from).magnitude / Convert.ToSingle(args["speed"]) : 1;
        tween.delay = args.Contains("delay") ? Convert.ToSingle(args["delay"]) : 0;
        // Other keys, such as easetype, looptype or oncompleteparams, are never read here, while
        // iTween eases, loops and passes parameters by them.
        tween.onComplete = (string)args["onComplete"];
        tween.onCompleteTarget = (GameObject)args["oncompletetarget"] ?? target;
    }

    Vector3 Value
    {
        get { return kind == "scale" ? transform.localScale : kind == "move" ? transform.position : transform.eulerAngles; }
        set
        {
            if (kind == "scale")
                transform.localScale = value;
            else if (kind == "move")
                transform.position = value;
            else
                transform.eulerAngles = value;
        }
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay)
            return;
        if (elapsed - delay < time)
        {
            Value = from + (to - from) * ((elapsed - delay) / time);
            return;
        }
        Value = to;
        DestroyImmediate(this);
        if (onComplete != null)
            onCompleteTarget.SendMessage(onComplete);
    }
}
