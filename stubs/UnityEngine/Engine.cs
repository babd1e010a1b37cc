// Stand-in for the Unity engine's player loop, written for this project; it is not the engine's code.
// Engine is the stand-in's own entry (not an engine API): the host and the tests register scene and prefab
// builders here and advance the world frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        private static List<GameObject> lstObjects = new List<GameObject>();
        private static readonly Dictionary<string, Action> dicScenes = new Dictionary<string, Action>();
        private static readonly Dictionary<string, Func<GameObject>> dicPrefabs = new Dictionary<string, Func<GameObject>>();
        private static readonly Dictionary<string, GameObject> dicPrefabCache = new Dictionary<string, GameObject>();
        private static readonly List<(Object obj, float fAt)> lstDestroys = new List<(Object, float)>();
        private static readonly List<(string strName, bool isAdditive)> lstSceneLoads = new List<(string, bool)>();
        private static int intSuspend;
        private static int intAsset;
        private static string strBuildingScene;

        /// <summary>Exceptions thrown by scripts (the engine logs them and goes on).</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();
        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }
        /// <summary>Called with each scene name as it loads.</summary>
        public static event Action<string> SceneLoaded;
        /// <summary>Names of the scenes loaded now (the active one first).</summary>
        public static readonly List<string> LoadedScenes = new List<string>();

        #region registries
        public static void RegisterScene(string name, Action builder) => dicScenes[name] = builder;
        public static void RegisterPrefab(string path, Func<GameObject> builder) => dicPrefabs[path] = builder;
        public static bool HasScene(string name) => dicScenes.ContainsKey(name);

        /// <summary>Builds objects with their messages held back until all are made, as a scene file loads.</summary>
        public static T Build<T>(Func<T> builder)
        {
            var before = new HashSet<GameObject>(lstObjects);
            intSuspend++;
            T result;
            try { result = builder(); }
            finally { intSuspend--; }
            foreach (GameObject go in lstObjects.Where(o => !before.Contains(o) && o.transform.parent == null).ToList()) SyncHierarchy(go);
            return result;
        }

        internal static GameObject LoadPrefab(string path)
        {
            if (dicPrefabCache.TryGetValue(path, out GameObject cached)) return cached;
            if (!dicPrefabs.TryGetValue(path, out Func<GameObject> builder)) return null;
            intAsset++;
            try { cached = builder(); }
            finally { intAsset--; }
            return dicPrefabCache[path] = cached;
        }

        /// <summary>Forgets every object, scene and prefab: a new run of the program.</summary>
        public static void Reset()
        {
            lstObjects = new List<GameObject>();
            dicScenes.Clear();
            dicPrefabs.Clear();
            dicPrefabCache.Clear();
            lstDestroys.Clear();
            lstSceneLoads.Clear();
            LoadedScenes.Clear();
            Exceptions.Clear();
            SceneLoaded = null;
            QuitRequested = false;
            intSuspend = intAsset = 0;
            Time.Reset();
            Input.Reset();
            Resources.Reset();
            Physics.Reset();
            // The same numbers every run, so that a run (and a test) repeats.
            Random.InitState(0);
        }
        #endregion

        #region objects
        internal static void Register(GameObject obj)
        {
            if (intAsset > 0) { obj.isAsset = true; return; }
            obj.strScene = strBuildingScene ?? SceneManager.GetActiveScene().name;
            lstObjects.Add(obj);
        }
        internal static IEnumerable<GameObject> Objects() => lstObjects.Where(o => !o.isDestroyed);
        internal static IEnumerable<GameObject> Roots() => Objects().Where(o => o.transform.parent == null);
        public static IReadOnlyList<GameObject> AllObjects() => Objects().ToList();
        internal static IEnumerable<Component> AllComponents() =>
            Objects().Where(o => o.activeInHierarchy).SelectMany(o => o.lstComponents).ToList();
        private static List<MonoBehaviour> Scripts() => AllComponents().OfType<MonoBehaviour>().ToList();

        internal static void ReportException(Exception ex)
        {
            Exceptions.Add(ex);
            Console.WriteLine("Exception: " + ex);
        }
        #endregion

        #region lifecycle
        /// <summary>Sends Awake, OnEnable and OnDisable as the behaviour's state now asks.</summary>
        internal static void Sync(Behaviour b)
        {
            if (intSuspend > 0 || b.isDestroyed) return;
            GameObject go = b.gameObject;
            var mono = b as MonoBehaviour;
            if (go.activeInHierarchy && !b.isAwake)
            {
                b.isAwake = true;
                mono?.SendMessageSafe("Awake");
            }
            bool isWant = go.activeInHierarchy && b.isEnabled && b.isAwake && !b.isDestroyed;
            if (isWant && !b.isOnEnabled)
            {
                b.isOnEnabled = true;
                mono?.SendMessageSafe("OnEnable");
            }
            else if (!isWant && b.isOnEnabled)
            {
                b.isOnEnabled = false;
                mono?.SendMessageSafe("OnDisable");
            }
            if (!go.activeInHierarchy) mono?.StopAllCoroutines();
        }

        internal static void SyncHierarchy(GameObject root)
        {
            if (intSuspend > 0) return;
            foreach (Behaviour b in root.GetComponentsInChildren<Behaviour>(true)) Sync(b);
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj is null) return;
            lstDestroys.Add((obj, Time.time + t));
        }

        private static void DestroyNow(Object obj)
        {
            if (obj.isDestroyed) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.lstChildren.ToList()) DestroyNow(child.gameObject);
                foreach (Component com in go.lstComponents.ToList()) DestroyComponent(com);
                go.transform.tranParent?.lstChildren.Remove(go.transform);
                go.isDestroyed = true;
                lstObjects.Remove(go);
            }
            else if (obj is Transform tran) DestroyNow(tran.gameObject);
            else if (obj is Component com)
            {
                DestroyComponent(com);
                com.gameObject.lstComponents.Remove(com);
            }
            else obj.isDestroyed = true;
        }

        private static void DestroyComponent(Component com)
        {
            if (com is Behaviour b)
            {
                var mono = b as MonoBehaviour;
                if (b.isOnEnabled) { b.isOnEnabled = false; mono?.SendMessageSafe("OnDisable"); }
                if (b.isAwake) mono?.SendMessageSafe("OnDestroy");
                mono?.StopAllCoroutines();
                mono?.CancelInvoke();
            }
            com.isDestroyed = true;
        }
        #endregion

        #region scenes
        internal static void QueueScene(string name, bool isAdditive)
        {
            if (!dicScenes.ContainsKey(name)) throw new ArgumentException($"Scene '{name}' couldn't be loaded because it has not been added to the build settings");
            lstSceneLoads.Add((name, isAdditive));
        }

        internal static void UnloadScene(string name)
        {
            foreach (GameObject go in Roots().Where(o => o.strScene == name).ToList()) DestroyNow(go);
            LoadedScenes.Remove(name);
        }

        /// <summary>Loads a scene at once (the host's start uses it; scripts go through SceneManager).</summary>
        public static void LoadSceneNow(string name, bool isAdditive = false)
        {
            if (!isAdditive)
            {
                foreach (GameObject go in Roots().Where(o => o.strScene != null).ToList()) DestroyNow(go);
                LoadedScenes.Clear();
            }
            LoadedScenes.Add(name);
            strBuildingScene = name;
            try { Build(() => { dicScenes[name](); return 0; }); }
            finally { strBuildingScene = null; }
            SceneLoaded?.Invoke(name);
        }
        #endregion

        #region frames
        /// <summary>Advances the world by the given number of frames.</summary>
        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames && !QuitRequested; i++) Frame();
        }

        private static void Frame()
        {
            Time.Advance();
            Input.BeginFrame();
            while (lstSceneLoads.Count > 0)
            {
                var load = lstSceneLoads[0];
                lstSceneLoads.RemoveAt(0);
                LoadSceneNow(load.strName, load.isAdditive);
            }
            foreach (MonoBehaviour m in Scripts())
            {
                if (m.isOnEnabled && !m.isStarted && !m.isDestroyed)
                {
                    m.isStarted = true;
                    m.SendMessageSafe("Start");
                }
            }
            foreach (Component com in AllComponents()) if (!com.isDestroyed) com.StandInFrame();
            foreach (MonoBehaviour m in Scripts()) if (m.isOnEnabled && m.isStarted && !m.isDestroyed) m.SendMessageSafe("Update");
            foreach (MonoBehaviour m in Scripts()) m.RunInvokes();
            RunCoroutines(false);
            // Physics moves once a frame here, after Update and coroutines; Unity steps physics in
            // the fixed-update loop, before Update.
            Physics.Step();
            foreach (MonoBehaviour m in Scripts()) if (m.isOnEnabled && m.isStarted && !m.isDestroyed) m.SendMessageSafe("LateUpdate");
            RunCoroutines(true);
            Camera.UpdateVisibility();
            foreach (var d in lstDestroys.Where(d => d.fAt <= Time.time + 1e-5f).ToList())
            {
                lstDestroys.Remove(d);
                DestroyNow(d.obj);
            }
        }

        private static void RunCoroutines(bool isEndOfFrame)
        {
            foreach (MonoBehaviour m in Scripts())
            {
                foreach (Coroutine co in m.lstCoroutines.ToList())
                {
                    if (co.isDone || co.IsEndOfFrame != isEndOfFrame || co.intLastFrame == Time.frameCount || !co.Ready()) continue;
                    co.Advance();
                }
            }
        }
        #endregion

        #region clone
        /// <summary>Object.Instantiate: clones an object with its children and components, re-pointing
        /// references inside the clone to the clone, as a prefab instance.</summary>
        internal static Object Clone(Object original, Transform parent, bool isWorldStays, (Vector3, Quaternion)? place)
        {
            if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null) return (Object)CloneValue(original, new Dictionary<object, object>(), true);
            var map = new Dictionary<object, object>();
            GameObject copy;
            intSuspend++;
            try
            {
                copy = CloneObject(src, map);
                copy.name = src.name + "(Clone)";
                foreach (var pair in map.ToList())
                {
                    if (pair.Key is Component from && !(from is Transform)) CopyFields(from, pair.Value, map);
                }
                if (parent != null) copy.transform.SetParent(parent, isWorldStays);
                if (place.HasValue)
                {
                    copy.transform.position = place.Value.Item1;
                    copy.transform.rotation = place.Value.Item2;
                }
            }
            finally { intSuspend--; }
            SyncHierarchy(copy);
            return (Object)map[original];
        }

        private static GameObject CloneObject(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
            if (src.transform is RectTransform rect)
            {
                go.lstComponents[0] = new RectTransform { objGame = go, sizeDelta = rect.sizeDelta };
            }
            go.isActiveSelf = src.isActiveSelf;
            Transform tran = go.transform;
            tran.localPosition = src.transform.localPosition;
            tran.localRotation = src.transform.localRotation;
            tran.localScale = src.transform.localScale;
            map[src] = go;
            map[src.transform] = tran;
            foreach (Component com in src.lstComponents.Skip(1))
            {
                var c = (Component)Activator.CreateInstance(com.GetType(), true);
                c.objGame = go;
                go.lstComponents.Add(c);
                map[com] = c;
            }
            foreach (Transform child in src.transform.lstChildren)
            {
                GameObject childCopy = CloneObject(child.gameObject, map);
                childCopy.transform.tranParent = tran;
                tran.lstChildren.Add(childCopy.transform);
            }
            return go;
        }

        private static bool IsStandIn(Type t) => t.Assembly == typeof(Engine).Assembly;

        /// <summary>Copies the fields that the engine would serialize (all fields of the stand-in's own components).</summary>
        private static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (t == typeof(MonoBehaviour) || (t == typeof(Behaviour) && f.Name != nameof(Behaviour.isEnabled))) continue;
                    if (!IsStandIn(t) && !IsSerialized(f)) continue;
                    f.SetValue(to, CloneValue(f.GetValue(from), map, false));
                }
            }
            if (to is Component c) c.Added();
        }

        private static bool IsSerialized(FieldInfo f)
        {
            if (f.IsInitOnly || f.IsNotSerialized || f.IsDefined(typeof(CompilerGeneratedAttribute))) return false;
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField))) return false;
            return IsSerializableType(f.FieldType);
        }

        private static bool IsSerializableType(Type t)
        {
            if (t.IsArray) return IsSerializableType(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializableType(t.GetGenericArguments()[0]);
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
                || (IsStandIn(t) && !typeof(Delegate).IsAssignableFrom(t)) || t.IsDefined(typeof(SerializableAttribute), false) && !t.IsInterface;
        }

        private static object CloneValue(object value, Dictionary<object, object> map, bool isTop)
        {
            switch (value)
            {
                case null: return null;
                case Object o when !isTop: return map.TryGetValue(o, out object m) ? m : o;
                case string _: return value;
                case Array arr:
                    var newArr = (Array)arr.Clone();
                    for (int i = 0; i < arr.Length; i++) newArr.SetValue(CloneValue(arr.GetValue(i), map, false), i);
                    return newArr;
                case IList list when value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    var newList = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list) newList.Add(CloneValue(item, map, false));
                    return newList;
                case Delegate del:
                    return Delegate.Combine(del.GetInvocationList().Select(d => CloneDelegate(d, map)).ToArray());
            }
            Type t = value.GetType();
            if (t.IsPrimitive || t.IsEnum) return value;
            if (t.IsValueType && !IsStandIn(t) && !t.IsDefined(typeof(SerializableAttribute), false)) return value;
            if (!isTop && !IsStandIn(t) && !t.IsDefined(typeof(SerializableAttribute), false)) return value;
            object copy = RuntimeHelpers.GetUninitializedObject(t);
            for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
            {
                foreach (FieldInfo f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(copy, CloneValue(f.GetValue(value), map, false));
            }
            return copy;
        }

        /// <summary>A listener bound to an object inside the clone is bound to its clone (a lambda's captures too).</summary>
        private static Delegate CloneDelegate(Delegate d, Dictionary<object, object> map)
        {
            object target = d.Target;
            if (target == null) return d;
            if (target is Object o) return map.TryGetValue(o, out object m) ? Delegate.CreateDelegate(d.GetType(), m, d.Method) : d;
            if (!target.GetType().IsDefined(typeof(CompilerGeneratedAttribute))) return d;
            object closure = RuntimeHelpers.GetUninitializedObject(target.GetType());
            foreach (FieldInfo f in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                object v = f.GetValue(target);
                f.SetValue(closure, v is Object ov ? (map.TryGetValue(ov, out object mv) ? mv : v) : v is Delegate dv ? CloneValue(dv, map, false) : v);
            }
            return Delegate.CreateDelegate(d.GetType(), closure, d.Method);
        }
        #endregion
    }

    /// <summary>Frame time: a fixed 1/60 s a frame, scaled by timeScale.</summary>
    public static class Time
    {
        public const float FRAME = 1f / 60f;
        public static float timeScale = 1f;
        public static int frameCount { get; private set; }
        public static float time { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        /// <summary>
        /// Every frame lasts exactly 1/60 s times timeScale here, unlike Unity, where deltaTime
        /// follows the measured length of the last frame.
        /// </summary>
        public static float deltaTime => FRAME * timeScale;
        public static float unscaledDeltaTime => FRAME;
        public static float fixedDeltaTime = 0.02f;

        internal static void Advance()
        {
            frameCount++;
            time += deltaTime;
            // This advances by a fixed 1/60 s a frame, not by the wall clock as in Unity.
            realtimeSinceStartup += FRAME;
        }
        internal static void Reset()
        {
            // frameCount goes on: in one process a frame number is never seen twice, as in a run of the engine.
            timeScale = 1f;
            time = realtimeSinceStartup = 0f;
        }
    }

    /// <summary>Placeholder art and sound, and the prefabs that the host registered.</summary>
    public static class Resources
    {
        private static readonly Dictionary<(Type, string), Object> dicAssets = new Dictionary<(Type, string), Object>();
        /// <summary>How many frames a placeholder sprite sheet holds.</summary>
        public const int SHEET_FRAMES = 6;

        private static readonly Dictionary<string, HashSet<string>> dicFolders = new Dictionary<string, HashSet<string>>();

        /// <summary>Stand-in only: the assets a folder holds; a path in a listed folder that names none of them loads null.</summary>
        public static void SetFolder(string folder, IEnumerable<string> names) => dicFolders[folder] = new HashSet<string>(names);

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path, Type type)
        {
            if (type == typeof(GameObject)) return Engine.LoadPrefab(path);
            int cut = path.LastIndexOfAny(new[] { '\\', '/' });
            if (cut >= 0 && dicFolders.TryGetValue(path.Substring(0, cut), out HashSet<string> names) && !names.Contains(path.Substring(cut + 1))) return null;
            if (!dicAssets.TryGetValue((type, path), out Object asset))
            {
                // Any path that SetFolder does not rule out gets a new placeholder here, and clips
                // last 3 s, whereas Unity returns null for a path with no asset.
                asset = type == typeof(AudioClip) ? new AudioClip(path, 3f) : (Object)Activator.CreateInstance(type, true);
                asset.name = path;
                dicAssets[(type, path)] = asset;
            }
            return asset;
        }
        /// <summary>
        /// This always returns six placeholders, named path_0 to path_5, while Unity's LoadAll
        /// returns whatever assets the path actually holds.
        /// </summary>
        public static T[] LoadAll<T>(string path) where T : Object =>
            Enumerable.Range(0, SHEET_FRAMES).Select(i => Load<T>(path + "_" + i)).ToArray();
        internal static void Reset() { dicAssets.Clear(); dicFolders.Clear(); }
    }

    public static class Application
    {
        /// <summary>
        /// Setting this changes nothing here, where frames are a fixed 1/60 s; in Unity it sets the
        /// frame rate the player aims for.
        /// </summary>
        public static int targetFrameRate = -1;
        /// <summary>Where read-only data files ship (settable in the stand-in).</summary>
        public static string streamingAssetsPath = System.IO.Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        /// <summary>
        /// This is always true here, but in Unity it is false in the editor outside play mode.
        /// </summary>
        public static bool isPlaying => true;
        public static void Quit() => Engine.QuitRequested = true;
    }

    public static class Screen
    {
        /// <summary>
        /// These are plain fields that scripts can assign here; in Unity, Screen.width and
        /// Screen.height are read-only and report the real window size.
        /// </summary>
        public static int width = 1920;
        public static int height = 1080;
        public static bool fullScreen;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void LogException(Exception exception) => Engine.ReportException(exception);
    }

    /// <summary>A picture: a blank placeholder named after its path.</summary>
    public class Sprite : Object { }

    #region attributes
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    /// <summary>
    /// The text is dropped here, but Unity keeps it in the attribute for the inspector, as
    /// HeaderAttribute does with its header.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class MultilineAttribute : Attribute { public MultilineAttribute() { } public MultilineAttribute(int lines) { } }
    /// <summary>
    /// The type is ignored here, so adding a script adds no other component; Unity adds the
    /// required component along with the script.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }
    #endregion
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; }
        public Scene(string name) { this.name = name; }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone => true;
        public float progress => 1f;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene(Engine.LoadedScenes.FirstOrDefault());
        public static void LoadScene(string sceneName) => Engine.QueueScene(sceneName, false);
        public static void LoadScene(string sceneName, LoadSceneMode mode) => Engine.QueueScene(sceneName, mode == LoadSceneMode.Additive);
        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            // The scene is unloaded before this call returns, so the operation is already done;
            // Unity unloads over later frames and reports progress on the way.
            Engine.UnloadScene(sceneName);
            return new AsyncOperation();
        }
    }
}
