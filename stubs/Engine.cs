// Stand-in for the Unity engine (UnityEngine): objects, components, transforms and the engine services the
// game calls. No rendering: the host prints what is on screen. PlayerLoop.cs drives the lifecycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;
        public static bool operator ==(Object a, Object b) => !a || !b ? !a && !b : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other ? this == other : o == null && !this;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        /// <summary>Deferred to the end of the current frame, as in Unity.</summary>
        public static void Destroy(Object o) => PlayerLoop.Destroy(o);
        public static void DontDestroyOnLoad(Object o) { }
        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original is Component c ? c.gameObject : (GameObject)(Object)original;
            GameObject clone = Cloner.Clone(source, parent);
            return original is Component ? (T)(Object)clone.GetComponent(original.GetType()) : (T)(Object)clone;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool asset = Resources.building;
        public string tag = "Untagged";

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            AddComponent<RectTransform>();
            if (!asset) PlayerLoop.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            if (value && activeInHierarchy) PlayerLoop.Awaken(this);
            if (!value) PlayerLoop.Sleep(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (!asset && activeInHierarchy && !Cloner.cloning) PlayerLoop.Awaken(this);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(this, includeInactive, found);
            return found.ToArray();
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !go.active) return;
            found.AddRange(go.components.Where(c => !c.destroyed).OfType<T>());
            foreach (Transform child in go.transform) Collect(child.gameObject, includeInactive, found);
        }

        /// <summary>The first active scene object of that name.</summary>
        public static GameObject Find(string name) =>
            PlayerLoop.objects.FirstOrDefault(o => o && !o.asset && o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => gameObject.GetComponentInChildren<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => PlayerLoop.invokes.Add((this, methodName, Time.time + time));
        public void CancelInvoke(string methodName) => PlayerLoop.invokes.RemoveAll(i => i.target == this && i.method == methodName);
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localEulerAngles => localRotation.eulerAngles;

        public Transform parent { get => parentTransform; set => SetParent(value); }
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays) position = world;
            if (newParent != null && gameObject.activeInHierarchy && !gameObject.asset && !Cloner.cloning) PlayerLoop.Awaken(gameObject);
        }

        public void SetAsFirstSibling() { if (parent != null) { parent.children.Remove(this); parent.children.Insert(0, this); } }
        public void SetAsLastSibling() { if (parent != null) { parent.children.Remove(this); parent.children.Add(this); } }

        /// <summary>A child by name, or by a path of names separated by '/'.</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (var part in path.Split('/'))
                if ((t = t.children.FirstOrDefault(c => c.name == part)) == null) return null;
            return t;
        }

        public Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.TransformPoint(localPosition);
            set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
        }
        public Vector3 TransformPoint(Vector3 p) => position + Vector3.Scale(lossyScale, p);
        public Vector3 InverseTransformPoint(Vector3 w)
        {
            Vector3 d = w - position, s = lossyScale;
            return new Vector3(d.x / s.x, d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
        }
        public void Translate(Vector3 v) => position += v;
    }

    /// <summary>Every object here has one: size, with the pivot and the anchors at its centre.</summary>
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Rect rect => new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y);
        public Vector2 offsetMin => parent == null ? Vector2.zero : (Vector2)localPosition - sizeDelta / 2;
        public Vector2 offsetMax => parent == null ? sizeDelta : (Vector2)localPosition + sizeDelta / 2;
        /// <summary>The screen rectangle it covers.</summary>
        public Rect worldRect => WorldRect(sizeDelta);
        /// <summary>The screen rectangle of that size centred on it, under its scale.</summary>
        internal Rect WorldRect(Vector2 size)
        {
            Vector3 p = position, s = lossyScale;
            return new Rect(p.x - size.x * s.x / 2, p.y - size.y * s.y / 2, size.x * s.x, size.y * s.y);
        }
    }

    public class Camera : Behaviour { }

    public class Canvas : Behaviour { }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
    }

    /// <summary>A box trigger: its size, or the object's own size when none is given.</summary>
    public class Collider2D : Behaviour
    {
        public Vector2 size;
        public Rect worldRect
        {
            get
            {
                var rt = (RectTransform)transform;
                return rt.WorldRect(size.x == 0 && size.y == 0 ? rt.sizeDelta : size);
            }
        }
    }

    public struct AnimatorStateInfo
    {
        public int shortNameHash;
        public float normalizedTime;
    }

    /// <summary>Plays a blank clip: it lasts clipLength seconds and carries no events.</summary>
    public class Animator : MonoBehaviour
    {
        public static float clipLength = 1f;
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        float time;

        public void Play(int stateNameHash, int layer = -1, float normalizedTime = 0) => time = normalizedTime * clipLength;
        public void SetBool(string name, bool value) => bools[name] = value;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo { normalizedTime = time / clipLength };
        void OnEnable() => time = 0;
        void Update() => time += Time.deltaTime;
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture { }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect => new Rect(0, 0, texture.width, texture.height);
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : MonoBehaviour
    {
        public AudioClip clip;
        public bool loop, mute;
        public float volume = 1;
        public bool isPlaying { get; private set; }
        float time;

        public void Play() { time = 0; isPlaying = true; }
        public void PlayDelayed(float delay) { time = -delay; isPlaying = true; }
        public void Stop() => isPlaying = false;
        void Update()
        {
            time += Time.deltaTime;
            if (isPlaying && !loop && (clip == null || time >= clip.length)) isPlaying = false;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float realtimeSinceStartup => time;
    }

    public static class Screen
    {
        public static int width = 750, height = 1334;
        public static float dpi = 320;
    }

    public enum SystemLanguage { English, Chinese, ChineseSimplified, ChineseTraditional, Japanese, Korean, French, German, Spanish, Unknown }

    public static class Application
    {
        public static string persistentDataPath = "data";
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static int targetFrameRate;
        public static bool runInBackground;
        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
    }

    /// <summary>Mouse state that the host sets for the frame of a touch.</summary>
    public static class Input
    {
        public static bool multiTouchEnabled;
        public static Vector3 mousePosition;
        internal static bool mouseDown;
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class HideInInspector : Attribute { }

    public class SerializeField : Attribute { }

    /// <summary>The canvas is drawn over the screen, so world space is screen pixels.</summary>
    public static class RectTransformUtility
    {
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = new Vector3(screenPoint.x, screenPoint.y, rect.position.z);
            return true;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = rect.InverseTransformPoint(screenPoint);
            return true;
        }
    }
}
