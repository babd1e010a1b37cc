// Stand-in for the Unity engine's physics, camera, renderers and input, written for this project from
// what src/ calls; it is not the engine's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    #region physics
    /// <summary>A collision volume; the stand-in tests axis-aligned bounds, scaled by the object.</summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center = Vector3.zero;
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();

        /// <summary>Half the size of the bounds along each axis, before the object's scale.</summary>
        internal virtual Vector3 HalfSize => Vector3.one * 0.5f;
        /// <summary>
        /// The box moves its centre with the object's rotation but never turns, and a sphere is a
        /// box of its radius per axis; Unity's colliders rotate with their object and a sphere's
        /// radius is scaled by its largest axis.
        /// </summary>
        internal (Vector3 min, Vector3 max) Bounds()
        {
            Vector3 s = transform.lossyScale;
            Vector3 h = HalfSize;
            h = new Vector3(Mathf.Abs(h.x * s.x), Mathf.Abs(h.y * s.y), Mathf.Abs(h.z * s.z));
            Vector3 c = transform.TransformPoint(center);
            return (c - h, c + h);
        }
        internal Vector3 WorldCenter => transform.TransformPoint(center);
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal override Vector3 HalfSize => size * 0.5f;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override Vector3 HalfSize => Vector3.one * radius;
    }

    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f;
        public float height = 2f;
        /// <summary>0 = x, 1 = y, 2 = z.</summary>
        public int direction = 1;
        internal override Vector3 HalfSize
        {
            get
            {
                float h = Mathf.Max(height * 0.5f, radius);
                return new Vector3(direction == 0 ? h : radius, direction == 1 ? h : radius, direction == 2 ? h : radius);
            }
        }
    }

    /// <summary>
    /// Its fields are only stored: nothing here moves a body by velocity or gravity, as Unity's
    /// simulation does.
    /// </summary>
    public class Rigidbody : Component
    {
        public bool isKinematic;
        public bool useGravity = true;
        public Vector3 velocity;
    }

    public struct ContactPoint
    {
        public Vector3 point;
        public Vector3 normal;
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
        public ContactPoint[] contacts { get; internal set; }
        public int contactCount => contacts.Length;
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Transform transform => collider == null ? null : collider.transform;
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
    }

    public static class LayerMask
    {
        /// <summary>The project's layer names, by number (the host sets those it uses).</summary>
        public static readonly Dictionary<int, string> Names = new Dictionary<int, string>
        {
            [0] = "Default", [1] = "TransparentFX", [2] = "Ignore Raycast", [4] = "Water", [5] = "UI",
        };
        public static string LayerToName(int layer) => Names.TryGetValue(layer, out string n) ? n : "";
        /// <summary>
        /// An unknown name gives 0, the default key, where Unity gives -1.
        /// </summary>
        public static int NameToLayer(string layerName) => Names.FirstOrDefault(p => p.Value == layerName).Key;
    }

    public static class Physics
    {
        private static HashSet<(Collider, Collider)> setContacts = new HashSet<(Collider, Collider)>();
        private static readonly HashSet<(int, int)> setIgnoredLayers = new HashSet<(int, int)>();

        /// <summary>The project's layer collision matrix: colliders of these two layers don't meet.</summary>
        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            if (ignore) { setIgnoredLayers.Add((layer1, layer2)); setIgnoredLayers.Add((layer2, layer1)); }
            else { setIgnoredLayers.Remove((layer1, layer2)); setIgnoredLayers.Remove((layer2, layer1)); }
        }
        internal static void Reset() => setIgnoredLayers.Clear();

        private static List<Collider> Live() =>
            Engine.AllComponents().OfType<Collider>().Where(c => c.enabled && !c.isDestroyed).ToList();

        /// <summary>Sends the trigger and collision messages of one frame: the pairs that overlap as the frame's
        /// simulation finds them (bounds taken once, pairs swept along x), in the order of the live colliders.</summary>
        internal static void Step()
        {
            List<Collider> live = Live();
            int n = live.Count;
            var tblMin = new Vector3[n];
            var tblMax = new Vector3[n];
            var tblBody = new Rigidbody[n];
            for (int i = 0; i < n; i++)
            {
                (tblMin[i], tblMax[i]) = live[i].Bounds();
                tblBody[i] = live[i].attachedRigidbody;
            }
            int[] order = Enumerable.Range(0, n).OrderBy(i => tblMin[i].x).ToArray();
            var pairs = new List<(int, int)>();
            for (int s = 0; s < n; s++)
            {
                int i = order[s];
                for (int t = s + 1; t < n && tblMin[order[t]].x <= tblMax[i].x; t++)
                {
                    int j = order[t];
                    Collider a = live[i], b = live[j];
                    // Colliders of one object, or of one Rigidbody (its children's), don't meet.
                    if (a.gameObject == b.gameObject || (tblBody[i] != null && tblBody[i] == tblBody[j])
                        || setIgnoredLayers.Contains((a.gameObject.layer, b.gameObject.layer))
                        || tblMin[i].y > tblMax[j].y || tblMax[i].y < tblMin[j].y || tblMin[i].z > tblMax[j].z || tblMax[i].z < tblMin[j].z) continue;
                    pairs.Add(i < j ? (i, j) : (j, i));
                }
            }
            pairs.Sort();
            var now = new HashSet<(Collider, Collider)>();
            foreach (var (i, j) in pairs)
            {
                Collider a = live[i], b = live[j];
                var key = a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a);
                now.Add(key);
                string phase = setContacts.Contains(key) ? "Stay" : "Enter";
                Send(a, b, phase);
            }
            foreach (var gone in setContacts.Where(p => !now.Contains(p)).ToList())
            {
                if (!gone.Item1.isDestroyed && !gone.Item2.isDestroyed) Send(gone.Item1, gone.Item2, "Exit");
            }
            setContacts = now;
        }

        private static void Send(Collider a, Collider b, string phase)
        {
            // Any two overlapping colliders get messages here; Unity sends trigger and collision
            // messages only when at least one of the pair has a Rigidbody.
            if (a.isTrigger || b.isTrigger)
            {
                Message(a.gameObject, "OnTrigger" + phase, b);
                Message(b.gameObject, "OnTrigger" + phase, a);
                return;
            }
            Message(a.gameObject, "OnCollision" + phase, Hit(b, a));
            Message(b.gameObject, "OnCollision" + phase, Hit(a, b));
        }

        /// <summary>What "self" sees of "other": the contact normal points from the other's centre.</summary>
        private static Collision Hit(Collider other, Collider self)
        {
            Vector3 n = self.WorldCenter - other.WorldCenter;
            // The contact point is the other collider's centre and the normal lies flat; Unity
            // reports points on the touching surfaces.
            n.y = 0f;
            return new Collision { collider = other, contacts = new[] { new ContactPoint { point = other.WorldCenter, normal = n.normalized } } };
        }

        private static void Message(GameObject go, string message, object arg)
        {
            if (go.isDestroyed) return;
            foreach (MonoBehaviour m in go.GetComponents<MonoBehaviour>()) if (!m.isDestroyed) m.SendMessageSafe(message, arg);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, float.PositiveInfinity);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float best = maxDistance;
            foreach (Collider c in Live())
            {
                var (min, max) = c.Bounds();
                // tmin starts at 0, so a ray that begins inside a box hits it at distance 0, which
                // Unity's Raycast does not detect; colliders on the Ignore Raycast layer are hit
                // too, which Unity's default layer mask leaves out.
                float tmin = 0f, tmax = float.PositiveInfinity;
                bool isHit = true;
                for (int axis = 0; axis < 3 && isHit; axis++)
                {
                    float o = axis == 0 ? ray.origin.x : axis == 1 ? ray.origin.y : ray.origin.z;
                    float d = axis == 0 ? ray.direction.x : axis == 1 ? ray.direction.y : ray.direction.z;
                    float lo = axis == 0 ? min.x : axis == 1 ? min.y : min.z;
                    float hi = axis == 0 ? max.x : axis == 1 ? max.y : max.z;
                    if (Mathf.Abs(d) < 1e-8f) { isHit = o >= lo && o <= hi; continue; }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    tmin = Mathf.Max(tmin, Mathf.Min(t1, t2));
                    tmax = Mathf.Min(tmax, Mathf.Max(t1, t2));
                    isHit = tmin <= tmax;
                }
                if (isHit && tmin <= best)
                {
                    best = tmin;
                    hitInfo = new RaycastHit { collider = c, distance = tmin, point = ray.origin + ray.direction * tmin };
                }
            }
            return hitInfo.collider != null;
        }
    }
    #endregion

    #region camera and renderers
    /// <summary>The view: one fixed top-down projection, world x/z to screen x/y, centred on the camera.</summary>
    public class Camera : Behaviour
    {
        /// <summary>Screen pixels per world unit.</summary>
        public const float PIXELS_PER_UNIT = 40f;

        public static Camera main =>
            Engine.AllComponents().OfType<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera");

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 cam = transform.position;
            return new Vector3((position.x - cam.x) * PIXELS_PER_UNIT + Screen.width / 2f,
                (position.z - cam.z) * PIXELS_PER_UNIT + Screen.height / 2f, cam.y - position.y);
        }
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 cam = transform.position;
            return new Vector3((position.x - Screen.width / 2f) / PIXELS_PER_UNIT + cam.x, cam.y - position.z,
                (position.y - Screen.height / 2f) / PIXELS_PER_UNIT + cam.z);
        }
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 p = ScreenToWorldPoint(new Vector3(position.x, position.y, 0f));
            return new Ray(p, Vector3.down);
        }

        internal bool InView(Vector3 world)
        {
            Vector3 s = WorldToScreenPoint(world);
            return s.x >= 0 && s.x <= Screen.width && s.y >= 0 && s.y <= Screen.height;
        }

        /// <summary>Sends OnBecameVisible / OnBecameInvisible when a renderer enters or leaves the view.</summary>
        internal static void UpdateVisibility()
        {
            Camera cam = main;
            foreach (Renderer r in Engine.AllComponents().OfType<Renderer>())
            {
                // Only the object's position is tested, against the main camera alone; Unity
                // counts a renderer visible when its bounds are in view of any camera.
                bool isVisible = cam != null && r.enabled && cam.InView(r.transform.position);
                if (isVisible == r.isVisible) continue;
                r.isVisible = isVisible;
                foreach (MonoBehaviour m in r.GetComponents<MonoBehaviour>())
                    m.SendMessageSafe(isVisible ? "OnBecameVisible" : "OnBecameInvisible");
            }
        }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Every name gives a new shader; Unity returns null for a shader it cannot find.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        public Shader shader;
        public Vector2 mainTextureScale = new Vector2(1f, 1f);
        public Color color = Color.white;
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; mainTextureScale = source.mainTextureScale; color = source.color; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public bool isVisible { get; internal set; }
        private Material matShared;
        private bool isOwnMaterial;
        public Material sharedMaterial { get => matShared; set { matShared = value; isOwnMaterial = false; } }
        /// <summary>Reading it gives this renderer its own copy, as the engine does.</summary>
        public Material material
        {
            get
            {
                if (!isOwnMaterial) { matShared = matShared == null ? new Material((Shader)null) : new Material(matShared); isOwnMaterial = true; }
                return matShared;
            }
            set { matShared = value; isOwnMaterial = true; }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX;
        public bool flipY;
    }

    public class LineRenderer : Renderer
    {
        private Vector3[] arrPositions = new Vector3[0];
        public bool useWorldSpace = true;
        public bool loop;
        public float widthMultiplier = 1f;
        public Color startColor = Color.white;
        public Color endColor = Color.white;
        public int positionCount
        {
            get => arrPositions.Length;
            set => Array.Resize(ref arrPositions, value);
        }
        public void SetPosition(int index, Vector3 position) => arrPositions[index] = position;
        public Vector3 GetPosition(int index) => arrPositions[index];
    }
    #endregion

    #region input
    public enum KeyCode
    {
        /// <summary>
        /// The members number from 0 in this order, so their integer values differ from Unity's
        /// KeyCode values.
        /// </summary>
        None, Backspace, Tab, Return, Escape, Space,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow, DownArrow, RightArrow, LeftArrow,
        F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        LeftShift, RightShift, LeftControl, RightControl,
        Mouse0, Mouse1, Mouse2,
        JoystickButton0, JoystickButton1, JoystickButton2, JoystickButton3,
    }

    /// <summary>Input state that the host or a test sets between frames; "Down"/"Up" hold for the one frame
    /// after the change.</summary>
    public static class Input
    {
        private static readonly HashSet<string> setHeld = new HashSet<string>();
        private static HashSet<string> setPendingDown = new HashSet<string>(), setPendingUp = new HashSet<string>();
        private static HashSet<string> setDown = new HashSet<string>(), setUp = new HashSet<string>();
        private static readonly Dictionary<string, float> dicAxes = new Dictionary<string, float>();

        public static Vector3 mousePosition;

        #region stand-in setters (not engine API)
        public static void SetAxis(string name, float value) => dicAxes[name] = value;
        public static void SetKey(KeyCode key, bool isDown) => Set("key:" + key, isDown);
        public static void SetButton(string name, bool isDown) => Set("button:" + name, isDown);
        public static void SetMouseButton(int button, bool isDown) => Set("mouse:" + button, isDown);
        private static void Set(string id, bool isDown)
        {
            if (isDown && setHeld.Add(id)) setPendingDown.Add(id);
            if (!isDown && setHeld.Remove(id)) setPendingUp.Add(id);
        }
        internal static void BeginFrame()
        {
            setDown = setPendingDown;
            setUp = setPendingUp;
            setPendingDown = new HashSet<string>();
            setPendingUp = new HashSet<string>();
        }
        internal static void Reset()
        {
            setHeld.Clear();
            setPendingDown.Clear();
            setPendingUp.Clear();
            setDown.Clear();
            setUp.Clear();
            dicAxes.Clear();
            mousePosition = Vector3.zero;
        }
        #endregion

        /// <summary>
        /// An axis never set reads 0 and an unknown button reads false; Unity throws for axes and
        /// buttons not defined in the input settings.
        /// </summary>
        public static float GetAxis(string axisName) => dicAxes.TryGetValue(axisName, out float v) ? v : 0f;
        /// <summary>
        /// GetAxis gives the set value unsmoothed, as GetAxisRaw does; Unity's GetAxis smooths
        /// keyboard and joystick input over time.
        /// </summary>
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);
        public static bool GetKey(KeyCode key) => setHeld.Contains("key:" + key);
        public static bool GetKeyDown(KeyCode key) => setDown.Contains("key:" + key);
        public static bool GetKeyUp(KeyCode key) => setUp.Contains("key:" + key);
        public static bool GetButton(string buttonName) => setHeld.Contains("button:" + buttonName);
        public static bool GetButtonDown(string buttonName) => setDown.Contains("button:" + buttonName);
        public static bool GetButtonUp(string buttonName) => setUp.Contains("button:" + buttonName);
        public static bool GetMouseButton(int button) => setHeld.Contains("mouse:" + button);
        public static bool GetMouseButtonDown(int button) => setDown.Contains("mouse:" + button);
        public static bool GetMouseButtonUp(int button) => setUp.Contains("mouse:" + button);
    }
    #endregion
}
