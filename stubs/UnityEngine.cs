// Stand-in for the Unity engine (UnityEngine): only the members the game's scripts call, behaving
// as Unity does for them. Host.cs holds the player loop that runs them; no renderer, physics or sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object obj)
        {
            return obj != null && !obj.destroyed;
        }

        // The prefabs here are blank: a clone is a new object of the same name and tag.
        public static Object Instantiate(Object original)
        {
            if (original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            // A Component original fails this cast here, whereas Unity clones the component's
            // whole object and returns the copy of that component.
            GameObject source = (GameObject)original;
            return new GameObject(source.name + "(Clone)") { tag = source.tag };
        }

        public static void Destroy(Object obj, float t = 0)
        {
            Host.destroys.Add(new KeyValuePair<Object, double>(obj, Time.time + t));
        }

        public static void DestroyImmediate(Object obj)
        {
            Host.Kill(obj);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool activeSelf = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            Host.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            // Only Awake of scripts not yet woken runs here; Unity would also call OnEnable or
            // OnDisable, which this stub never calls.
            Host.Wake(this);
        }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = Attach((Component)Activator.CreateInstance(type));
            Host.Wake(this);
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public static GameObject Find(string name)
        {
            // Matches an exact name only; Unity also takes a path with slashes, such as a child
            // below its parent.
            return Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject FindWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            return Host.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        }

        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            // Every component is tried, Transform included, while Unity calls only MonoBehaviour
            // scripts.
            foreach (Component c in components.ToArray())
                received |= Host.Call(c, methodName, value);
            if (!received)
                Debug.Log("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.GetComponent<T>();
                if (c != null)
                    return c;
            }
            return default(T);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add(new Host.Invocation { owner = this, method = methodName, due = Time.time + time });
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = this, routine = routine };
            if (c.Step())
                Host.routines.Add(c);
            return c;
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component, IEnumerable
    {
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;
        Vector3 _position;
        Transform _parent;
        readonly List<Transform> children = new List<Transform>();

        // Children keep their place on their parent as it moves; there is no other world/local arithmetic.
        public Vector3 position
        {
            get { return _position; }
            set
            {
                foreach (Transform child in children)
                    child.position += value - _position;
                _position = value;
            }
        }

        public Transform parent
        {
            get { return _parent; }
            set
            {
                if (_parent != null)
                    _parent.children.Remove(this);
                _parent = value;
                if (value != null)
                    value.children.Add(this);
            }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            return rotation * direction;
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }
    }

    public class RectTransform : Transform
    {
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public float this[int i]
        {
            // Any index other than 0 or 1 means z here, where Unity throws
            // IndexOutOfRangeException outside 0 to 2.
            get { return i == 0 ? x : i == 1 ? y : z; }
            set { if (i == 0) x = value; else if (i == 1) y = value; else z = value; }
        }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        /// <summary>
        /// The comparison is exact here; Unity counts two vectors as equal when they differ by a
        /// tiny distance.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object other) { return other is Vector3 && this == (Vector3)other; }
        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        // Unity's order: z, then x, then y.
        public static Quaternion Euler(float x, float y, float z)
        {
            double h = Math.PI / 360;
            double cx = Math.Cos(x * h), sx = Math.Sin(x * h), cy = Math.Cos(y * h), sy = Math.Sin(y * h), cz = Math.Cos(z * h), sz = Math.Sin(z * h);
            return new Quaternion((float)(cy * sx * cz + sy * cx * sz), (float)(sy * cx * cz - cy * sx * sz),
                (float)(cy * cx * sz - sy * sx * cz), (float)(cy * cx * cz + sy * sx * sz));
        }

        public Vector3 eulerAngles
        {
            get
            {
                double ex = Math.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1));
                double ey = Math.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y));
                double ez = Math.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z));
                return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
            }
        }

        static float Degrees(double radians)
        {
            return (float)((radians * 180 / Math.PI + 360) % 360);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 u = new Vector3(q.x, q.y, q.z);
            Vector3 t = Cross(u, v) * 2;
            return v + t * q.w + Cross(u, t);
        }

        static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }
    }

    public struct Color
    {
        /// <summary>
        /// Gives a Color with no channels here, while Unity's green is (0, 1, 0, 1).
        /// </summary>
        public static Color green { get { return new Color(); } }
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        /// <summary>
        /// Does nothing here; Unity sets the named shader property on the material.
        /// </summary>
        public void SetFloat(string name, float value)
        {
        }
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public class Camera : Behaviour
    {
    }

    // Keeps no animation: the scripts only set its parameters.
    public class Animator : Behaviour
    {
        public void SetInteger(string name, int value)
        {
        }
    }

    // No sound here: playing logs the object that plays.
    public class AudioSource : Behaviour
    {
        public void Play()
        {
            Debug.Log(gameObject.name + " plays");
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Collider : Component
    {
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class ConfigurableJoint : Component
    {
        public Rigidbody connectedBody;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        // The nearest box (position ± localScale/2) of an active collider that the ray meets within maxDistance.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            direction = direction * (1 / direction.magnitude);
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                float near = 0, far = maxDistance;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    float low = c.transform.position[i] - c.transform.localScale[i] / 2, high = low + c.transform.localScale[i];
                    if (direction[i] == 0)
                    {
                        if (origin[i] < low || origin[i] > high)
                            far = -1;
                        continue;
                    }
                    float t1 = (low - origin[i]) / direction[i], t2 = (high - origin[i]) / direction[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                // A ray that starts inside a box hits it at distance 0 here, whereas Unity's
                // Raycast does not detect colliders that contain the origin.
                if (near <= far && near < hitInfo.distance)
                    hitInfo = new RaycastHit { collider = c, distance = near };
            }
            return hitInfo.collider != null;
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Host.down == key;
        }
    }

    public static class Time
    {
        public static float time, deltaTime, timeScale = 1;
    }

    public static class Application
    {
        public static string loadedLevelName;
        public static event Action quitting;

        // This host plays the editor's part.
        public static bool isEditor { get { return true; } }

        public static void LoadLevel(string name)
        {
            Host.sceneToLoad = name;
        }

        public static void Quit()
        {
            // Here it only raises quitting, while Unity ignores Quit in the editor and shuts a
            // built player down, raising quitting as it goes.
            if (quitting != null)
                quitting();
        }
    }

    // Kept in a key=value file: playerprefs.txt in the working folder, or the file that PLAYERPREFS names.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;

        static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt"; } }

        static Dictionary<string, string> Prefs
        {
            get
            {
                if (prefs == null)
                    prefs = File.Exists(FilePath) ? File.ReadAllLines(FilePath).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
                return prefs;
            }
        }

        public static string GetString(string key)
        {
            string value;
            return Prefs.TryGetValue(key, out value) ? value : string.Empty;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return int.TryParse(GetString(key), out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Prefs[key] = value;
            // Each set rewrites the whole file at once, where Unity writes PlayerPrefs to disk on
            // PlayerPrefs.Save or when the application quits.
            File.WriteAllLines(FilePath, Prefs.Select(p => p.Key + "=" + p.Value));
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void DeleteAll()
        {
            Prefs.Clear();
            File.WriteAllLines(FilePath, new string[0]);
        }
    }

    public static class Resources
    {
        // A prefab asset: a GameObject outside the scene, when Resources/path.prefab stands beside the program.
        public static Object Load(string path)
        {
            if (!File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab")))
                return null;
            GameObject prefab = new GameObject(path);
            Host.objects.Remove(prefab);
            return prefab;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        // No renderer here.
        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double until;
        internal int frame;

        // Runs to the next yield; false once the routine has ended.
        internal bool Step()
        {
            if (!routine.MoveNext())
                return false;
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            // Any other yielded value, a nested coroutine included, waits one frame here, whereas
            // Unity waits for a yielded coroutine to finish.
            until = wait == null ? 0 : Time.time + wait.seconds;
            frame = Host.frame;
            return true;
        }
    }
}

namespace UnityEngine.Advertisements
{
    // Named only in a using of PopUpManager.cs.
    internal class Unused
    {
    }
}

namespace UnityEngine.SocialPlatforms
{
    // Named only in a using of Menu.cs.
    internal class Unused
    {
    }
}
