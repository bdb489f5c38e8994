// Stand-in for Unity's player loop, no Unity type: the handle that the example and the tests run the game by.
// Scenes are built by the code registered under their names; each frame calls the scripts as Unity does.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        internal class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal double due;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        internal static string sceneToLoad;
        internal static KeyCode? down;
        internal static int frame;
        static KeyCode? pressed;
        static bool loading;

        public static void Press(KeyCode key)
        {
            pressed = key;
        }

        // Runs frames of 0.02 s real time.
        public static void Run(float seconds)
        {
            for (int i = Math.Max(1, (int)Math.Round(seconds / 0.02f)); i > 0; i--)
                Frame();
        }

        static void Frame()
        {
            frame++;
            down = pressed;
            pressed = null;
            Time.deltaTime = 0.02f * Time.timeScale;
            Time.time += Time.deltaTime;

            MonoBehaviour[] behaviours = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (MonoBehaviour b in behaviours.Where(b => !b.started))
            {
                if (b && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            foreach (MonoBehaviour b in behaviours.Where(b => b.started))
            {
                if (b && b.enabled && b.gameObject.activeInHierarchy)
                    Call(b, "Update");
            }

            foreach (Invocation i in invokes.Where(i => i.due <= Time.time).ToList())
            {
                invokes.Remove(i);
                if (i.owner && !Call(i.owner, i.method))
                    Debug.Log("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
            }

            foreach (Coroutine c in routines.ToList())
            {
                if (!c.owner || !c.owner.gameObject.activeInHierarchy)
                    routines.Remove(c);
                else if (c.frame < frame && c.until <= Time.time)
                    Guard(() => { if (!c.Step()) routines.Remove(c); });
            }

            foreach (KeyValuePair<Object, double> d in destroys.Where(d => d.Value <= Time.time).ToList())
            {
                destroys.Remove(d);
                Kill(d.Key);
            }

            if (sceneToLoad != null)
                Load();
        }

        // At the end of the frame: the loaded scene goes and the one registered under the name is built.
        static void Load()
        {
            foreach (GameObject g in objects.ToList())
                Kill(g);
            invokes.Clear();
            routines.Clear();
            destroys.Clear();
            Application.loadedLevelName = sceneToLoad;
            loading = true;
            Scenes[sceneToLoad]();
            sceneToLoad = null;
            loading = false;
            foreach (GameObject g in objects.ToList())
                Wake(g);
        }

        // Awake, once, for the scripts that stand on an active object; a scene being built wakes when it is whole.
        internal static void Wake(GameObject g)
        {
            if (loading || !g.activeInHierarchy)
                return;
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            foreach (Transform child in g.transform)
                Wake(child.gameObject);
        }

        internal static void Kill(Object obj)
        {
            if (obj == null || obj.destroyed)
                return;
            obj.destroyed = true;
            GameObject g = obj as GameObject;
            if (g == null)
            {
                ((Component)obj).gameObject.components.Remove((Component)obj);
                return;
            }
            foreach (Transform child in g.transform)
                Kill(child.gameObject);
            foreach (Component c in g.components)
                c.destroyed = true;
            g.transform.parent = null;
            objects.Remove(g);
        }

        // Calls the method of that name, of any access, with the value when it takes one; false when there is none.
        internal static bool Call(object target, string methodName, object value = null)
        {
            MethodInfo method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
            if (method == null)
                return false;
            ParameterInfo[] p = method.GetParameters();
            object[] args = p.Length == 0 ? null
                : new[] { value == null || p[0].ParameterType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, p[0].ParameterType, CultureInfo.InvariantCulture) };
            Guard(() => method.Invoke(target, args));
            return true;
        }

        // An exception in a script is logged and the game goes on, as in Unity.
        static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException ? e.InnerException : e;
                Debug.Log(inner.GetType().Name + ": " + inner.Message + "\n" + inner.StackTrace);
            }
        }
    }
}
