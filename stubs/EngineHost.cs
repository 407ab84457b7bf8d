// Stand-in for the Unity engine (see UnityEngine.cs): the frame loop, coroutines, copies, destroys
// and scene loads as Unity runs them, plus the little that a host (the example or a test) needs to
// drive the scripts: run frames, press a key, click an object or a place on the screen.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly HashSet<string> keysDown = new HashSet<string>();
        internal static Vector3? screenClick;
        internal static string sceneName = "", sceneToLoad;
        internal static AsyncOperation loading;
        static int frame;
        static double time;

        /// <summary>Objects that Find sees: in the scene and active in the hierarchy.</summary>
        internal static List<GameObject> Live()
        {
            return objects.FindAll(go => go.inScene && go.activeInHierarchy);
        }

        /// <summary>Marks an object the host holds outside the scene, as a prefab.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.prefab = true;
            return go;
        }

        /// <summary>The key is down during the next frame.</summary>
        public static void PressKey(string name) { keysDown.Add(name); }

        /// <summary>A click at this screen point (from the top left) during the next frame's OnGUI.</summary>
        public static void ClickScreen(float x, float y) { screenClick = new Vector3(x, y, 0); }

        /// <summary>A pointer click on the object, as the event system delivers it.</summary>
        public static void Click(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (c is IPointerClickHandler handler) handler.OnPointerClick(new PointerEventData());
        }

        public static void RunSeconds(float seconds, float step = 1f / 60f)
        {
            for (int i = (int)Math.Ceiling(seconds / step - 1e-4); i > 0; i--) RunFrame(step);
        }

        public static void RunFrame(float step = 1f / 60f)
        {
            frame++;
            Time.deltaTime = step * Time.timeScale;
            time += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours())
                if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
            foreach (MonoBehaviour b in Behaviours())
                if (b.awoken && !b.started && b.gameObject.activeInHierarchy) { b.started = true; Call(b, "Start"); }
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && b.gameObject.activeInHierarchy) Call(b, "Update");
            foreach (Coroutine c in routines.ToArray())
            {
                if (c.owner.gameObject != null && c.owner.gameObject.gone) routines.Remove(c);
                else if (routines.Contains(c) && Ready(c)) Step(c);
            }
            foreach (MonoBehaviour b in Behaviours()) Call(b, "OnGUI");
            keysDown.Clear();
            screenClick = null;
            EndOfFrame();
        }

        static void EndOfFrame()
        {
            foreach (GameObject go in destroyed.ToArray()) Remove(go);
            destroyed.Clear();
            if (loading != null)
            {
                if (loading.progress < 0.9f) loading.progress = Math.Min(0.9f, loading.progress + 0.3f);
                else { sceneToLoad = loading.sceneName; loading.isDone = true; loading = null; }
            }
            if (sceneToLoad == null) return;
            foreach (GameObject go in objects.ToArray())
                if (!go.root.prefab && !go.root.kept) Remove(go);
            sceneName = sceneToLoad;
            sceneToLoad = null;
        }

        static void Remove(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
            go.gone = true;
            go.transform.SetParent(null, false);
            objects.Remove(go);
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> found = new List<MonoBehaviour>();
            foreach (GameObject go in Live())
                foreach (Component c in go.components)
                    if (c is MonoBehaviour b) found.Add(b);
            return found;
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Calls Awake, Start, Update or OnGUI, whatever its access, where the script has one.</summary>
        static void Call(MonoBehaviour b, string name)
        {
            if (!methods.TryGetValue((b.GetType(), name), out MethodInfo m))
                methods[(b.GetType(), name)] = m = b.GetType().GetMethod(name,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            try { m?.Invoke(b, null); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        internal static void Step(Coroutine c)
        {
            if (!c.routine.MoveNext()) { routines.Remove(c); return; }
            c.frame = frame;
            c.until = c.routine.Current is WaitForSeconds w ? time + w.seconds : time;
        }

        static bool Ready(Coroutine c)
        {
            if (c.frame >= frame) return false;
            if (c.routine.Current is AsyncOperation op) return op.isDone;
            return time + 1e-5 >= c.until;
        }

        /// <summary>Instantiate: copies the object, its children and their components; references to
        /// the original's own objects point at the copy; the copy's behaviours get Awake at once.</summary>
        internal static GameObject Copy(GameObject original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, null, map);
            copy.name = original.name + "(Clone)";
            foreach (Object o in map.Values)
                if (o is Component c) Remap(c, map);
            if (copy.activeSelf)
                foreach (Object o in map.Values)
                    if (o is MonoBehaviour b && b.gameObject.activeInHierarchy) { b.awoken = true; Call(b, "Awake"); }
            return copy;
        }

        static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            copy.transform.position = original.transform.position;
            copy.transform.SetParent(parent, false);
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component c in original.components)
                if (!(c is Transform)) map[c] = c.CopyFor(copy);
            foreach (Transform child in original.transform.children) CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(c);
                    if (value is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
                    else if (value is Object[] array)
                    {
                        Object[] copied = (Object[])array.Clone();
                        for (int i = 0; i < copied.Length; i++)
                            if (copied[i] != null && map.TryGetValue(copied[i], out Object m)) copied[i] = m;
                        f.SetValue(c, copied);
                    }
                }
        }

        /// <summary>A fresh engine for the next test: no objects, no saved data, time running.</summary>
        public static void Reset()
        {
            objects.Clear();
            destroyed.Clear();
            routines.Clear();
            keysDown.Clear();
            screenClick = null;
            sceneName = "";
            sceneToLoad = null;
            loading = null;
            Time.timeScale = 1f;
            AudioListener.volume = 1f;
            PlayerPrefs.DeleteAll();
            Application.openedURL = null;
            Application.quitRequested = false;
            Social.Active = null;
        }
    }
}
