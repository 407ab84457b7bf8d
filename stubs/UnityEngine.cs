// Stand-in for the Unity engine, which is the host and is not rebuilt: the objects, components and
// small statics that the game's scripts call, with Unity's names, doing only what the scripts rely
// on. No rendering, physics or animation clips. The frame loop is in EngineHost.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject is copied here; a component passed in becomes null, while Unity
            // copies that component's object and returns the matching component.
            return (T)(Object)EngineHost.Copy(original as GameObject);
        }

        public static void Destroy(Object obj)
        {
            // Only GameObjects are queued for removal at the frame's end; destroying a component
            // does nothing here, unlike Unity, which removes it.
            if (obj is GameObject go) EngineHost.destroyed.Add(go);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true, prefab, kept, gone;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            EngineHost.objects.Add(this);
        }

        public bool active { get => activeSelf; set => activeSelf = value; }
        /// <summary>
        /// Only the flag changes: no OnEnable or OnDisable is called as in Unity, and Awake and
        /// Start wait for the next RunFrame.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public bool activeInHierarchy =>
            activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal GameObject root => transform.parent == null ? this : transform.parent.gameObject.root;
        internal bool inScene => !gone && !root.prefab;

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found) return found;
            return default(T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            foreach (RequireComponent need in typeof(T).GetCustomAttributes<RequireComponent>())
                if (!components.Exists(c => need.type.IsInstanceOfType(c)))
                    Attach((Component)Activator.CreateInstance(need.type));
            // The new behaviour gets Awake at the next RunFrame, not during AddComponent as Unity
            // does for an active object.
            return (T)Attach(new T());
        }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name)
        {
            // Matches the name only; Unity also accepts a path with slashes.
            return EngineHost.Live().Find(go => go.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return EngineHost.Live().Find(go => go.tag == tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // Any tag matches here, defined or not, unlike Unity, which throws for a tag that is
            // not defined.
            return EngineHost.Live().FindAll(go => go.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        internal virtual Component CopyFor(GameObject owner)
        {
            return owner.Attach((Component)MemberwiseClone());
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 position;

        /// <summary>
        /// worldPositionStays is ignored and position is left unchanged, unlike Unity, which keeps
        /// the world position when it is true.
        /// </summary>
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        public void SetSiblingIndex(int index)
        {
            if (parent == null) return;
            parent.children.Remove(this);
            parent.children.Insert(Math.Min(index, parent.children.Count), this);
        }

        public void SetAsFirstSibling() { SetSiblingIndex(0); }

        public void Translate(float x, float y, float z)
        {
            position = new Vector3(position.x + x, position.y + y, position.z + z);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(System.Collections.IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = this, routine = routine };
            EngineHost.routines.Add(c);
            EngineHost.Step(c);
            return c;
        }

        public void StopAllCoroutines() { EngineHost.routines.RemoveAll(c => c.owner == this); }

        public static void print(object message) { Debug.Log(message); }

        internal override Component CopyFor(GameObject owner)
        {
            MonoBehaviour copy = (MonoBehaviour)base.CopyFor(owner);
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    public class YieldInstruction { }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal System.Collections.IEnumerator routine;
        internal int frame;
        internal double until;
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal string sceneName;
        public float progress;
        public bool isDone;
    }

    public class Sprite : Object { }
    public class Font : Object { }
    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        public bool isPlaying;
        /// <summary>
        /// Only the flag is set, and nothing clears it, while Unity's isPlaying turns false once a
        /// non-looping clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
    }

    public class Animator : Component
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        /// <summary>Every trigger set, in order, for the host to read.</summary>
        public List<string> triggers = new List<string>();

        public void SetTrigger(string name) { triggers.Add(name); }
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }

        internal override Component CopyFor(GameObject owner)
        {
            Animator copy = (Animator)base.CopyFor(owner);
            copy.triggers = new List<string>();
            copy.bools = new Dictionary<string, bool>(bools);
            return copy;
        }
    }

    public struct AnimatorStateInfo { }

    /// <summary>The host calls these where Unity's animator enters or leaves a state.</summary>
    public abstract class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class Camera : Component
    {
        /// <summary>
        /// One camera with no object; its aspect stays 0 until set, unlike Unity, which takes it
        /// from the screen.
        /// </summary>
        public static Camera main { get; } = new Camera();
        public float aspect;
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1f, 1f, 1f);
        public static Color grey => new Color(0.5f, 0.5f, 0.5f);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        internal bool Contains(float px, float py) { return px >= x && px < x + width && py >= y && py < y + height; }
    }

    public static class Mathf
    {
        public static float Round(float f) { return (float)Math.Round(f, MidpointRounding.ToEven); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) { return min >= max ? min : random.Next(min, max); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1920 by 1080, where Unity gives the real window size.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    public static class Cursor { public static bool visible = true; }
    public static class AudioListener { public static float volume = 1f; }

    public static class Application
    {
        /// <summary>The last URL the game asked to open; nothing is opened.</summary>
        public static string openedURL;
        public static bool quitRequested;
        /// <summary>
        /// Both only record the request: no browser opens and the program keeps running, unlike
        /// Unity.
        /// </summary>
        public static void OpenURL(string url) { openedURL = url; }
        public static void Quit() { quitRequested = true; }
    }

    public static class WWW
    {
        public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
    }

    public static class Input
    {
        public static bool GetKeyDown(string name) { return EngineHost.keysDown.Contains(name); }
    }

    public class GUIStyleState { public Color textColor; }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public Font font;
    }

    public class GUISkin
    {
        public GUIStyle box = new GUIStyle(), button = new GUIStyle();
    }

    public static class GUI
    {
        public static GUISkin skin = new GUISkin();

        public static bool Button(Rect position, string text)
        {
            return EngineHost.screenClick is Vector3 p && position.Contains(p.x, p.y);
        }
    }

    /// <summary>Saved data, kept in memory.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
    }

    /// <summary>Loads the files of a folder of the game's Resources, copied beside the build.</summary>
    public static class Resources
    {
        public static T[] LoadAll<T>(string path) where T : Object, new()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (!Directory.Exists(folder)) return new T[0];
            string[] files = Directory.GetFiles(folder);
            Array.Sort(files, StringComparer.Ordinal);
            // Each object carries only the file's name, none of its content, unlike Unity's loaded
            // assets.
            return Array.ConvertAll(files, f => new T { name = Path.GetFileNameWithoutExtension(f) });
        }
    }

    public static class Social
    {
        public static SocialPlatforms.ISocialPlatform Active;
        public static SocialPlatforms.ILocalUser localUser => Active.localUser;
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }
        public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
        public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
        public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }
}

namespace UnityEngine.Audio
{
    /// <summary>Only so that the scripts' `using UnityEngine.Audio;` compiles.</summary>
    public class AudioMixer : Object { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { name = EngineHost.sceneName }; }

        public static void LoadScene(string sceneName) { EngineHost.sceneToLoad = sceneName; }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            EngineHost.loading = new AsyncOperation { sceneName = sceneName };
            return EngineHost.loading;
        }
    }
}
