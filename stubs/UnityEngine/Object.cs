// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour, Transform),
// written for this project from what src/ calls; it is not the engine's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Base of every engine object: a name, and "destroyed compares equal to null".</summary>
    public class Object
    {
        private string strName;
        internal bool isDestroyed;
        public virtual string name { get => strName; set => strName = value; }

        /// <summary>
        /// The ID here is the runtime's identity hash code, which two live objects can share; Unity
        /// gives each object its own instance ID.
        /// </summary>
        public int GetInstanceID() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        public override string ToString() => name;
        public override bool Equals(object other) => other is Object o ? this == o : base.Equals(other);
        public override int GetHashCode() => GetInstanceID();

        private static bool IsNull(Object o) => o is null || o.isDestroyed;
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);

        public static void Destroy(Object obj, float t = 0f) => Engine.Destroy(obj, t);
        public static void DontDestroyOnLoad(Object obj)
        {
            // Any object or component is accepted, and its root is taken out of its scene; Unity
            // applies DontDestroyOnLoad only to root objects and warns for a child.
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.strScene = null;
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original, null, false, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Engine.Clone(original, parent, false, null);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
            => (T)Engine.Clone(original, parent, worldPositionStays, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => (T)Engine.Clone(original, null, false, (position, rotation));
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
            => (T)Engine.Clone(original, parent, false, (position, rotation));

        public static T FindObjectOfType<T>() where T : Object => Engine.AllComponents().OfType<T>().FirstOrDefault();
    }

    /// <summary>A scene object: name, tag, layer, active flag, a Transform and components.</summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> lstComponents = new List<Component>();
        internal bool isActiveSelf = true;
        internal bool isAsset;
        internal string strScene;
        /// <summary>
        /// Any string can be set; Unity throws when the tag is not defined in the project.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            bool isRect = components.Contains(typeof(RectTransform));
            Transform tran = isRect ? new RectTransform() : new Transform();
            tran.objGame = this;
            lstComponents.Add(tran);
            Engine.Register(this);
            foreach (Type t in components) if (t != typeof(RectTransform) && t != typeof(Transform)) AddComponent(t);
        }

        public Transform transform => (Transform)lstComponents[0];
        public GameObject gameObject => this;
        public bool activeSelf => isActiveSelf;
        public bool activeInHierarchy =>
            !isAsset && !isDestroyed && isActiveSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public UnityEngine.SceneManagement.Scene scene => new UnityEngine.SceneManagement.Scene(strScene ?? "DontDestroyOnLoad");

        public void SetActive(bool value)
        {
            if (isActiveSelf == value) return;
            isActiveSelf = value;
            Engine.SyncHierarchy(this);
        }

        public bool CompareTag(string t) => tag == t;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            // RequireComponent and DisallowMultipleComponent attributes are not looked at here,
            // unlike Unity, which adds required components and refuses a second disallowed one.
            var com = (Component)Activator.CreateInstance(type, true);
            com.objGame = this;
            lstComponents.Add(com);
            com.Added();
            if (com is Behaviour b) Engine.Sync(b);
            return com;
        }

        public T GetComponent<T>() => lstComponents.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => lstComponents.FirstOrDefault(type.IsInstanceOfType);
        public T[] GetComponents<T>() => lstComponents.OfType<T>().ToArray();
        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var result = new List<T>();
            Collect(this, result, includeInactive);
            return result.ToArray();
        }
        private static void Collect<T>(GameObject obj, List<T> result, bool includeInactive)
        {
            if (!includeInactive && !obj.activeInHierarchy && !obj.isAsset) return;
            result.AddRange(obj.lstComponents.OfType<T>());
            foreach (Transform child in obj.transform.lstChildren) Collect(child.gameObject, result, includeInactive);
        }
        /// <summary>
        /// Inactive objects are searched too; Unity's GetComponentInParent skips inactive ones by
        /// default.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T com = t.gameObject.GetComponent<T>();
                if (com != null) return com;
            }
            return default;
        }

        /// <summary>Finds an active object by name, or by a path "a/b" from a root.</summary>
        public static GameObject Find(string name)
        {
            if (name.Contains('/'))
            {
                // A path with nothing after its root name, such as "/Root", ends in a lookup of a
                // child named "" below that root and so finds nothing; Unity's GameObject.Find
                // returns that root.
                string[] parts = name.Trim('/').Split('/');
                foreach (GameObject root in Engine.Roots().Where(o => o.name == parts[0] && o.activeInHierarchy))
                {
                    Transform t = root.transform.Find(string.Join("/", parts.Skip(1)));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            return Engine.Objects().FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Objects().FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Objects().Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
    }

    /// <summary>A part of a GameObject.</summary>
    public class Component : Object
    {
        internal GameObject objGame;
        public GameObject gameObject => objGame;
        public Transform transform => objGame.transform;
        public override string name { get => objGame.name; set => objGame.name = value; }
        public string tag { get => objGame.tag; set => objGame.tag = value; }

        /// <summary>Called by the stand-in once the component is on its object.</summary>
        internal virtual void Added() { }
        /// <summary>Called by the stand-in once a frame for the components of active objects (audio, animator time).</summary>
        internal virtual void StandInFrame() { }

        public T GetComponent<T>() => objGame.GetComponent<T>();
        public Component GetComponent(Type type) => objGame.GetComponent(type);
        public T[] GetComponents<T>() => objGame.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => objGame.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => objGame.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => objGame.GetComponentInParent<T>();
        public bool CompareTag(string t) => objGame.tag == t;
    }

    /// <summary>A component that can be enabled and disabled.</summary>
    public class Behaviour : Component
    {
        internal bool isEnabled = true;
        internal bool isAwake;
        internal bool isOnEnabled;
        internal bool isStarted;
        public bool enabled
        {
            get => isEnabled;
            set { if (isEnabled == value) return; isEnabled = value; Engine.Sync(this); }
        }
        public bool isActiveAndEnabled => isEnabled && gameObject.activeInHierarchy;
    }

    /// <summary>Position, rotation and scale in a parent/children tree.</summary>
    public class Transform : Component, IEnumerable
    {
        internal Transform tranParent;
        internal readonly List<Transform> lstChildren = new List<Transform>();
        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get => tranParent; set => SetParent(value, true); }
        public Transform root => tranParent == null ? this : tranParent.root;
        public int childCount => lstChildren.Count;
        public Transform GetChild(int index) => lstChildren[index];
        public IEnumerator GetEnumerator() => lstChildren.ToList().GetEnumerator();
        public int GetSiblingIndex() => tranParent == null ? 0 : tranParent.lstChildren.IndexOf(this);
        public void SetSiblingIndex(int index)
        {
            // A root transform keeps its place here; Unity reorders the root objects of the scene.
            if (tranParent == null) return;
            tranParent.lstChildren.Remove(this);
            tranParent.lstChildren.Insert(Math.Clamp(index, 0, tranParent.lstChildren.Count), this);
        }
        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);
        public void SetAsFirstSibling() => SetSiblingIndex(0);

        public void SetParent(Transform newParent) => SetParent(newParent, true);
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            Vector3 scale = lossyScale;
            bool wasActive = gameObject.activeInHierarchy;
            tranParent?.lstChildren.Remove(this);
            tranParent = newParent;
            newParent?.lstChildren.Add(this);
            if (newParent != null) gameObject.strScene = newParent.gameObject.strScene;
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = newParent == null ? Vector3.one : newParent.lossyScale;
                localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            if (wasActive != gameObject.activeInHierarchy) Engine.SyncHierarchy(gameObject);
        }

        private static float Div(float a, float b) => b == 0f ? 0f : a / b;
        private static Vector3 Mul(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);

        public Vector3 lossyScale => tranParent == null ? localScale : Mul(tranParent.lossyScale, localScale);
        public Quaternion rotation
        {
            get => tranParent == null ? localRotation : tranParent.rotation * localRotation;
            set => localRotation = tranParent == null ? value : Quaternion.Inverse(tranParent.rotation) * value;
        }
        public Vector3 position
        {
            get => tranParent == null ? localPosition : tranParent.TransformPoint(localPosition);
            set => localPosition = tranParent == null ? value : tranParent.InverseTransformPoint(value);
        }
        /// <summary>
        /// One per-axis scale, the product of all ancestors', is applied before the world rotation;
        /// this matches Unity's TransformPoint only while scales are uniform or rotations keep the
        /// axes aligned, since Unity scales in each ancestor's own rotated frame.
        /// </summary>
        public Vector3 TransformPoint(Vector3 local) => position + rotation * Mul(lossyScale, local);
        public Vector3 InverseTransformPoint(Vector3 world)
        {
            Vector3 v = Quaternion.Inverse(rotation) * (world - position);
            Vector3 s = lossyScale;
            return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value.x, value.y, value.z); }
        /// <summary>Setting it turns the object to look along the vector (no roll), as the engine does.</summary>
        public Vector3 forward
        {
            get => rotation * Vector3.forward;
            set => rotation = Quaternion.Euler(-(float)Math.Asin(value.normalized.y) * Mathf.Rad2Deg, Mathf.Atan2(value.x, value.z) * Mathf.Rad2Deg, 0f);
        }
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;

        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));

        /// <summary>A child by name, or by a path "a/b" below this transform (inactive ones too).</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.lstChildren.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }
    }

    /// <summary>The transform of a UI object: a size beside the position (UI positions are screen pixels).</summary>
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100f, 100f);
    }
}
