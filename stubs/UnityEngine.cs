// Stand-in of the Unity engine, not Unity's code: only the members the game's scripts call, each doing its plain work.
// Engine is the stand-in's own frame step for a host (not a Unity API); there is no physics, rendering or audio.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => default;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Quaternion
    {
        public static Quaternion identity => default;
    }

    public struct Color
    {
        public float r, g, b, a;
    }

    public static class Random
    {
        static readonly System.Random rng = new();
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)rng.NextDouble() * (maxInclusive - minInclusive);
        public static Vector3 insideUnitSphere
        {
            get
            {
                Vector3 v;
                do v = new Vector3(Range(-1, 1), Range(-1, 1), Range(-1, 1)); while (v.x * v.x + v.y * v.y + v.z * v.z > 1);
                return v;
            }
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Application
    {
        public static bool isPlaying;
    }

    // The host sets the frame's input; buttons count as pressed for that frame only.
    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new();
        public static readonly HashSet<string> buttons = new();
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetButtonDown(string buttonName) => buttons.Contains(buttonName);
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new();
        public static int GetInt(string key, int defaultValue = 0) => ints.GetValueOrDefault(key, defaultValue);
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public struct LayerMask
    {
        static readonly List<string> names = new() { "Default" };
        /// <summary>
        /// An unknown name is added and given the next index, unlike Unity, which returns -1 for a
        /// layer that is not defined.
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            if (!names.Contains(layerName)) names.Add(layerName);
            return names.IndexOf(layerName);
        }
        public static int GetMask(params string[] layerNames) => layerNames.Sum(n => 1 << NameToLayer(n));
    }

    public struct RaycastHit2D
    {
        public Transform transform;
        public static implicit operator bool(RaycastHit2D hit) => hit.transform != null;
    }

    /// <summary>
    /// BoxCast here ignores angle and direction and tests only each object's position, with no
    /// collider needed, unlike Unity, which hits only Collider2D shapes along the cast.
    /// </summary>
    public static class Physics2D
    {
        // Distance 0 only: the first live object on a mask layer whose position lies inside the box.
        public static RaycastHit2D BoxCast(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance, int layerMask) =>
            new RaycastHit2D { transform = Engine.live.FirstOrDefault(g => (layerMask >> g.layer & 1) == 1
                && Math.Abs(g.transform.position.x - origin.x) <= size.x / 2 && Math.Abs(g.transform.position.y - origin.y) <= size.y / 2)?.transform };
    }

    public class Object
    {
        public string name;

        // Clones the object with its components and children; references inside it point at the copies.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var map = new Dictionary<object, object>();
            var copy = Clone(original as GameObject ?? (original as Component).gameObject, null, map);
            foreach (var c in map.Values.OfType<Component>())
                for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is object v && map.TryGetValue(v, out var m)) f.SetValue(c, m);
            // Rotation is ignored; the copy receives only the position.
            copy.transform.position = position;
            return (T)map[original];
        }

        static GameObject Clone(GameObject original, Transform parent, Dictionary<object, object> map)
        {
            var copy = new GameObject(original.name + "(Clone)") { layer = original.layer };
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            foreach (var c in original.components.Skip(1)) copy.components.Add((Component)(map[c] = c.Copy()));
            foreach (var child in original.transform.children) Clone(child.gameObject, copy.transform, map);
            return copy;
        }

        public static void Destroy(Object obj, float t)
        {
            // Only a GameObject can be destroyed here and a component fails this cast, unlike
            // Unity, where Destroy on a component removes just that component.
            var g = (GameObject)obj;
            Engine.After(t, g, () => Engine.Kill(g));
        }
    }

    public class GameObject : Object
    {
        public int layer;
        internal readonly List<Component> components = new();
        public Transform transform => (Transform)components[0];

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.live.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.components.FirstOrDefault(type.IsInstanceOfType);
        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    // A child keeps its world position when parented, then follows its parent.
    public class Transform : Component
    {
        public Vector3 localPosition;
        Transform parentTransform;
        internal List<Transform> children = new();

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                var p = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Engine.After(time, gameObject, () => Call(methodName));

        internal void Call(string methodName) =>
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        internal Dictionary<string, object> parameters = new();
        public void SetInteger(string name, int value) => parameters[name] = value;
        public void SetBool(string name, bool value) => parameters[name] = value;
        /// <summary>
        /// A trigger stays true once set, unlike Unity, which resets it when a transition consumes
        /// it.
        /// </summary>
        public void SetTrigger(string name) => parameters[name] = true;
        public int GetInteger(string name) => parameters.TryGetValue(name, out var v) ? (int)v : 0;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && (bool)v;

        internal override Component Copy()
        {
            var a = (Animator)base.Copy();
            a.parameters = new Dictionary<string, object>(parameters);
            return a;
        }
    }

    public class SpriteRenderer : Component
    {
        public bool flipX;
        public Color color = new Color { r = 1, g = 1, b = 1, a = 1 };
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        /// <summary>
        /// isPlaying never goes back to false here, unlike Unity, where it does once the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// The first live Camera is returned whatever its tag, unlike Unity, which looks for the
        /// camera tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.live.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public class LineRenderer : Component
    {
        Vector3[] positions = new Vector3[0];

        public int positionCount
        {
            get => positions.Length;
            set => Array.Resize(ref positions, value);
        }

        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
    }

    // The stand-in's frame step for a host: live objects, their behaviours' messages, Invoke timers and delayed Destroy.
    public static class Engine
    {
        public static readonly List<GameObject> live = new();
        public static Action<string> loadScene;
        internal static readonly List<(float due, GameObject owner, Action act)> timers = new();
        static float now;

        internal static void After(float delay, GameObject owner, Action act) => timers.Add((now + delay, owner, act));

        internal static void Kill(GameObject g)
        {
            live.Remove(g);
            foreach (var child in g.transform.children) Kill(child.gameObject);
        }

        public static void Step(float deltaTime = 1 / 60f)
        {
            Time.deltaTime = deltaTime;
            var behaviours = live.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (var b in behaviours.Where(b => !b.awoken))
            {
                b.awoken = true;
                b.Call("Awake");
                if (b.enabled) b.Call("OnEnable");
            }
            foreach (var b in behaviours.Where(b => b.enabled && !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            foreach (var b in behaviours.Where(b => b.enabled && live.Contains(b.gameObject))) b.Call("Update");
            now += deltaTime;
            for (int i; (i = timers.FindIndex(t => t.due <= now)) >= 0;)
            {
                var t = timers[i];
                timers.RemoveAt(i);
                if (live.Contains(t.owner)) t.act();
            }
            Input.buttons.Clear();
        }

        // The plain renderer: a line per live object with what its components show.
        public static string Render() => string.Join("\n", live.Select(g => $"{g.name} {g.transform.position}" + string.Concat(g.components.Select(c => c switch
        {
            Animator a => $" [{a.runtimeAnimatorController?.name}{string.Concat(a.parameters.Select(p => $" {p.Key}={p.Value}"))}]",
            SpriteRenderer s => (s.flipX ? " flipX" : "") + $" alpha={s.color.a:0.##}",
            UI.Text t => t.enabled ? " text shown" : " text hidden",
            Behaviour { enabled: false } b => $" {b.GetType().Name} disabled",
            _ => ""
        }))));
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Ends the live objects and hands the scene's name to the host's builder.
        public static void LoadScene(string sceneName)
        {
            // The scene is replaced at once inside the caller, unlike Unity, which loads it on the
            // next frame.
            Engine.live.Clear();
            Engine.timers.Clear();
            Engine.loadScene(sceneName);
        }
    }
}

namespace UnityEditor
{
    public class CustomEditor : Attribute
    {
        public CustomEditor(Type inspectedType) { }
    }

    public class Editor
    {
        public UnityEngine.Object target;

        // The field edits the host made in the inspector, by field name; DrawDefaultInspector applies them to target.
        public readonly Dictionary<string, string> edits = new();

        /// <summary>
        /// This applies the queued edits to target and returns nothing, unlike Unity, where it
        /// draws the inspector fields and returns whether one changed.
        /// </summary>
        public void DrawDefaultInspector()
        {
            foreach (var (field, value) in edits)
            {
                var f = target.GetType().GetField(field);
                f.SetValue(target, Convert.ChangeType(value, f.FieldType, System.Globalization.CultureInfo.InvariantCulture));
            }
            edits.Clear();
        }

        public virtual void OnInspectorGUI() => DrawDefaultInspector();
    }
}
