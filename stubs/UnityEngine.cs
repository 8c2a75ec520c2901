// Stand-in for the Unity engine (UnityEngine, SceneManagement, UI, SocialPlatforms, U2D): a plain
// object model with the lifecycle, coroutines, Invoke, Unity null, Instantiate, scenes, Resources
// and overlap-based 2D physics callbacks that the game's scripts rely on. The console host drives
// it frame by frame through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		static int nextId;
		readonly int id = ++nextId;
		public string name { get; set; }
		public int GetInstanceID() { return id; }
		public override string ToString() { return name; }
		public override bool Equals(object o) { return ReferenceEquals(this, o) || (o is Object b && IsNull(this) && IsNull(b)); }
		public override int GetHashCode() { return id; }
		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }

		/// <summary>
		/// Only a GameObject or Component is cloned in this stub; any other object, such as a
		/// ScriptableObject, comes back as the same instance, where Unity's Instantiate returns a
		/// copy.
		/// </summary>
		public static Object Instantiate(Object original) { return Engine.Clone(original, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, position); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Engine.Clone(original, position); }
		public static void Destroy(Object obj) { Engine.Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }
		public static void DontDestroyOnLoad(Object target)
		{
			var go = target as GameObject ?? (target as Component)?.gameObject;
			// Marks the root of the target's hierarchy even when the target is a child; Unity
			// keeps only root objects and, for a child, warns and does nothing.
			if (go != null) go.transform.root.gameObject.keep = true;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public bool CompareTag(string t) { return go.tag == t; }
	}

	public class Behaviour : Component
	{
		internal bool on = true;
		public bool enabled { get { return on; } set { if (on != value) { on = value; Engine.Refresh(go); } } }
		public bool isActiveAndEnabled { get { return on && go != null && go.activeInHierarchy; } }
	}

	public class Coroutine
	{
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal IEnumerator root;
		internal float wakeAt = -1f;
		internal int wakeFrame;
		internal bool done;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, live;
		internal List<Coroutine> coroutines = new List<Coroutine>();
		internal List<KeyValuePair<string, float>> invokes = new List<KeyValuePair<string, float>>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { root = routine };
			c.stack.Push(routine);
			coroutines.Add(c);
			Engine.Step(this, c);
			return c;
		}
		public void StopCoroutine(IEnumerator routine)
		{
			foreach (var c in coroutines) if (c.root == routine) c.done = true;
		}
		public void StopAllCoroutines() { foreach (var c in coroutines) c.done = true; }
		public void Invoke(string methodName, float time) { invokes.Add(new KeyValuePair<string, float>(methodName, Time.time + time)); }
		public void CancelInvoke(string methodName) { invokes.RemoveAll(i => i.Key == methodName); }
		public bool IsInvoking(string methodName) { return invokes.Any(i => i.Key == methodName); }
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool self = true, asset, keep;
		public string tag = "Untagged";
		public int layer { get; set; }
		public Transform transform { get; }

		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool root)
		{
			this.name = name;
			transform = new Transform { go = this, name = name };
			components.Add(transform);
			if (root) Engine.roots.Add(this);
		}
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy { get { return self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { if (self != value) { self = value; Engine.Refresh(this); } }
		public bool CompareTag(string t) { return tag == t; }

		public T GetComponent<T>()
		{
			foreach (var c in components) if (c is T t && !c.destroyed) return t;
			return default(T);
		}
		public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>()
		{
			var t = GetComponent<T>();
			if (t != null) return t;
			foreach (var ch in transform.children)
			{
				if (!ch.gameObject.activeInHierarchy) continue;
				t = ch.gameObject.GetComponentInChildren<T>();
				if (t != null) return t;
			}
			return default(T);
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			c.name = name;
			components.Add(c);
			Engine.Refresh(this);
			return c;
		}
		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag nobody uses gives null here, as does a tag with no active object; Unity throws
			// for a tag that is not defined in the project.
			return Engine.AllObjects().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		}
	}

	public class Transform : Component
	{
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 position
		{
			// A child's position is the parent's position plus the local offset, ignoring the
			// parent's rotation and scale, which Unity's transform hierarchy applies.
			get { return parentT == null ? localPosition : parentT.position + localPosition; }
			set { localPosition = parentT == null ? value : value - parentT.position; }
		}
		public Transform parent
		{
			get { return parentT; }
			set
			{
				var world = position;
				if (parentT != null) parentT.children.Remove(this); else Engine.roots.Remove(go);
				parentT = value;
				if (value != null) value.children.Add(this); else Engine.roots.Add(go);
				if (value != null && value.go.asset != go.asset) Engine.MarkAsset(go, value.go.asset);
				position = world;
				Engine.Refresh(go);
			}
		}
		public Transform root { get { return parentT == null ? this : parentT.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		/// <summary>
		/// Looks only at direct children by exact name; Unity's Find also takes a path such as
		/// "a/b" and searches down it.
		/// </summary>
		public Transform Find(string n) { return children.FirstOrDefault(c => c.name == n); }
		/// <summary>
		/// Adds the offset to the local position as given, ignoring the object's rotation, which
		/// Unity applies under its default Space.Self.
		/// </summary>
		public void Translate(Vector3 translation) { localPosition = localPosition + translation; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) { this.x = x; this.y = y; z = 0; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static float Distance(Vector3 a, Vector3 b)
		{
			float dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z;
			return (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
		}
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float d = Distance(current, target);
			if (d <= maxDistanceDelta || d == 0f) return target;
			return current + (target - current) * (maxDistanceDelta / d);
		}
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 up { get { return new Vector2(0, 1); } }
		public static Vector2 down { get { return new Vector2(0, -1); } }
		public static Vector2 right { get { return new Vector2(1, 0); } }
		public static Vector2 left { get { return new Vector2(-1, 0); } }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static Vector2 operator *(Vector2 a, float f) { return new Vector2(a.x * f, a.y * f); }
		public static Vector2 operator -(Vector2 a) { return new Vector2(-a.x, -a.y); }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public override string ToString() { return "(" + x + ", " + y + ")"; }
	}

	// Holds Euler angles: nothing in the game reads a rotation's components.
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity { get { return new Quaternion(); } }
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
		public static Quaternion Euler(Vector3 euler) { return new Quaternion { eulerAngles = euler }; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Bounds
	{
		public Vector3 center, size;
	}

	public static class Mathf
	{
		public const float Rad2Deg = 57.29578f;
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
		public static int Max(int a, int b) { return Math.Max(a, b); }
	}

	public static class Random
	{
		internal static System.Random rng = new System.Random();
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
	}

	public static class Time
	{
		public const float frame = 1f / 60f;
		public static float timeScale = 1f;
		public static float time { get; internal set; }
		public static float unscaledTime { get; internal set; }
		/// <summary>
		/// Every frame is exactly 1/60 s scaled by timeScale here; Unity reports the measured
		/// length of the last frame.
		/// </summary>
		public static float deltaTime { get { return frame * timeScale; } }
		public static float unscaledDeltaTime { get { return frame; } }
	}

	public static class Debug
	{
		public static bool quiet = true;
		/// <summary>
		/// Prints nothing unless quiet is cleared; Unity always writes the message to its log.
		/// </summary>
		public static void Log(object message) { if (!quiet) Console.WriteLine(message); }
	}

	public static class Resources
	{
		// path -> asset; a prefab path with no builder gets a blank object named after the path.
		internal static Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		public static Dictionary<string, Func<Object>> builders = new Dictionary<string, Func<Object>>();
		/// <summary>
		/// Unity's Resources.Load gives null for a path with no asset, unlike the blank object made
		/// here.
		/// </summary>
		public static Object Load(string path)
		{
			if (loaded.TryGetValue(path, out var o) && o) return o;
			Func<Object> b;
			if (builders.TryGetValue(path, out b)) o = Engine.BuildAsset(b);
			else o = Engine.BuildAsset(() => new GameObject(path));
			loaded[path] = o;
			return o;
		}
	}

	public enum SystemLanguage { English, Vietnamese }
	public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, OSXPlayer, Android }

	public static class Application
	{
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string version = "1.0";
		public static string identifier = "console.host";
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch { public TouchPhase phase; }

	// The one pointer is the host's (Engine.Pointer, its drag command); there are no touches.
	public static class Input
	{
		internal static Vector3 pointer;
		internal static bool held;
		public static Vector3 mousePosition { get { return pointer; } }
		public static int touchCount { get { return 0; } }
		public static Touch GetTouch(int index) { return new Touch(); }
		public static bool GetMouseButton(int button) { return held && button == 0; }
	}

	public struct Ray { public Vector3 origin; }
	public struct RaycastHit { public Collider collider; }

	public class Camera : Behaviour
	{
		/// <summary>
		/// Takes the first camera in hierarchy order, whatever its tag or enabled state; Unity's
		/// Camera.main is the first enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main { get { return Engine.AllObjects().Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }
		// Screen points are world units from the view's centre, so the world point counts the camera's position.
		public Vector3 ScreenToWorldPoint(Vector3 p) { return p + transform.position; }
		public Ray ScreenPointToRay(Vector3 p) { return new Ray { origin = p }; }
	}

	public static class Physics
	{
		/// <summary>
		/// Never hits anything here; Unity casts the ray against the 3D colliders in the scene.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { hitInfo = new RaycastHit(); return false; }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }
	}

	public static class LayerMask
	{
		static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Platform", "BG", "FG", "Road", "Drop", "Enemy" };
		public static int NameToLayer(string layerName) { return names.IndexOf(layerName); }
	}

	public static class Physics2D
	{
		// The layer collision matrix: pairs of layers whose colliders never touch.
		static readonly HashSet<int> ignored = new HashSet<int>();
		static int Pair(int a, int b) { return Math.Min(a, b) * 32 + Math.Max(a, b); }
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			if (ignore) ignored.Add(Pair(layer1, layer2)); else ignored.Remove(Pair(layer1, layer2));
		}
		internal static bool Touch(Collider2D a, Collider2D b) { return !ignored.Contains(Pair(a.gameObject.layer, b.gameObject.layer)); }

		/// <summary>
		/// Unlike Unity's BoxCast, the angle is ignored and nothing is swept in order. Any enabled
		/// collider on a masked layer whose box overlaps the axis-aligned envelope of the start and
		/// end boxes counts, triggers included. The one whose centre lies nearest the origin wins,
		/// and the hit carries only the collider.
		/// </summary>
		public static RaycastHit2D BoxCast(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance, int layerMask)
		{
			var end = origin + direction * distance;
			float minX = Math.Min(origin.x, end.x) - size.x / 2, maxX = Math.Max(origin.x, end.x) + size.x / 2;
			float minY = Math.Min(origin.y, end.y) - size.y / 2, maxY = Math.Max(origin.y, end.y) + size.y / 2;
			Collider2D best = null;
			float bestD = float.MaxValue;
			foreach (var c in Engine.Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				var b = c.Box();
				if (b.x > maxX || b.x + b.width < minX || b.y > maxY || b.y + b.height < minY) continue;
				float d = Vector3.Distance(origin, c.transform.position);
				if (d < bestD) { bestD = d; best = c; }
			}
			return new RaycastHit2D { collider = best };
		}
	}

	// No solver: a body moves at its velocity, falls by its gravity scale (unless kinematic) and
	// comes to rest on top of the static ground of the layer "Platform" it falls onto. That is all
	// the game's jumps, bounces and landings need.
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1f;
		public bool isKinematic;
		/// <summary>
		/// Treats the force as acting on a mass of 1 for one unscaled 1/60 s frame, so a force of
		/// (0, 60) adds 1 to velocity.y; Unity divides by the body's mass and applies it over the
		/// physics step.
		/// </summary>
		public void AddForce(Vector2 force) { velocity = velocity + force * Time.frame; }

		internal void Move(List<Collider2D> colliders)
		{
			float dt = Time.deltaTime;
			if (!isKinematic) velocity.y -= 9.81f * gravityScale * dt;
			transform.position = transform.position + new Vector3(velocity.x * dt, velocity.y * dt, 0);
			if (isKinematic || velocity.y > 0) return;
			var own = gameObject.GetComponent<Collider2D>();
			if (own == null || !own.enabled || own.isTrigger) return;
			int platform = LayerMask.NameToLayer("Platform");
			foreach (var c in colliders)
			{
				if (c.isTrigger || c.gameObject.layer != platform || c.GetComponent<Rigidbody2D>() != null || !Physics2D.Touch(own, c)) continue;
				Rect a = own.Box(), b = c.Box();
				float top = b.y + b.height, fallen = -velocity.y * dt + 0.01f;
				if (a.x > b.x + b.width || b.x > a.x + a.width || a.y > top || a.y < top - fallen) continue;
				transform.position = transform.position + new Vector3(0, top - a.y, 0);
				velocity.y = 0;
				return;
			}
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;
		public Bounds bounds { get { return new Bounds { center = transform.position + (Vector3)offset, size = new Vector3(size.x, size.y, 0) }; } }
		internal Rect Box()
		{
			var p = transform.position;
			// The box ignores the transform's scale and rotation, which Unity applies to a 2D
			// collider's size.
			return new Rect(p.x + offset.x - size.x / 2, p.y + offset.y - size.y / 2, size.x, size.y);
		}
	}
	public class BoxCollider2D : Collider2D { }
	public class EdgeCollider2D : Collider2D { }

	public class Collision2D
	{
		internal Collider2D other;
		public GameObject gameObject { get { return other.gameObject; } }
		public Transform transform { get { return other.transform; } }
		public Collider2D collider { get { return other; } }
	}

	public class Collider : Component
	{
		bool on = true;
		public bool enabled { get { return on; } set { on = value; } }
	}
	public class BoxCollider : Collider { }

	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
		public bool loop;
		public AudioClip clip;
		public AudioClip lastPlayed;
		public void Play() { lastPlayed = clip; }
		public void PlayOneShot(AudioClip clip) { lastPlayed = clip; }
	}

	public class TextAsset : Object
	{
		public string text;
		public TextAsset(string text) { this.text = text; }
	}

	public class ScriptableObject : Object { }

	public static class Social
	{
		public static SocialPlatforms.ILocalUser localUser { get { return Active.localUser; } }
		public static SocialPlatforms.ISocialPlatform Active = new SocialPlatforms.LocalPlatform();
		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
	}

	// Drives the stand-in: frames, scenes, prefabs, clicks. Used by the console host.
	public static class Engine
	{
		internal static List<GameObject> roots = new List<GameObject>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static int building;
		static string pendingScene;
		static int frames;
		static HashSet<long> touching = new HashSet<long>();
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static string sceneName = "";

		public static void Reset()
		{
			foreach (var g in roots.ToList()) Kill(g);
			roots.Clear();
			doomed.Clear();
			touching.Clear();
			errors.Clear();
			Pointer(Vector3.zero, false);
			Resources.loaded.Clear();
			pendingScene = null;
			sceneName = "";
			Time.timeScale = 1f;
			DG.Tweening.DOTween.Clear();
		}

		public static IEnumerable<GameObject> AllObjects() { return Ordered(); }

		static List<GameObject> Ordered()
		{
			var list = new List<GameObject>();
			foreach (var r in roots.ToList()) if (!r.asset && !r.destroyed) Walk(r, list);
			return list;
		}
		static void Walk(GameObject g, List<GameObject> list)
		{
			list.Add(g);
			foreach (var c in g.transform.children.ToList()) Walk(c.go, list);
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return Ordered().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		internal static IEnumerable<Collider2D> Colliders()
		{
			return Ordered().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled && !c.destroyed).ToList();
		}

		// Runs a builder with the lifecycle held back, then wakes what it made.
		public static T Build<T>(Func<T> builder)
		{
			building++;
			T made;
			try { made = builder(); }
			finally { building--; }
			if (building == 0) foreach (var r in roots.ToList()) Refresh(r);
			return made;
		}

		// Builds a prefab or asset: kept out of the scene, never woken, cloned by Instantiate.
		public static Object BuildAsset(Func<Object> builder)
		{
			building++;
			Object o;
			try { o = builder(); }
			finally { building--; }
			var go = o as GameObject;
			if (go != null)
			{
				roots.Remove(go);
				MarkAsset(go, true);
			}
			return o;
		}

		internal static void MarkAsset(GameObject g, bool asset)
		{
			g.asset = asset;
			foreach (var c in g.transform.children) MarkAsset(c.go, asset);
		}

		// Awake/OnEnable/OnDisable follow whether each behaviour is now live.
		internal static void Refresh(GameObject g)
		{
			if (building > 0 || g == null) return;
			bool active = g.activeInHierarchy && !g.asset;
			foreach (var c in g.components.ToList())
			{
				var m = c as MonoBehaviour;
				if (m == null || m.destroyed) continue;
				if (active && !m.awoken)
				{
					m.awoken = true;
					Call(m, "Awake");
					if (g.destroyed || !g.activeInHierarchy) return;
				}
				bool live = active && m.enabled && !m.destroyed;
				if (live == m.live) continue;
				m.live = live;
				// Coroutines are dropped whenever a behaviour stops being live, even when only
				// enabled is set false; Unity keeps a disabled behaviour's coroutines and stops
				// them only when its object is deactivated or it is destroyed.
				if (!live) m.coroutines.Clear();
				Call(m, live ? "OnEnable" : "OnDisable");
			}
			foreach (var ch in g.transform.children.ToList()) Refresh(ch.go);
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		public static MethodInfo Find(Type t, string name)
		{
			MethodInfo mi;
			if (methods.TryGetValue((t, name), out mi)) return mi;
			for (var k = t; k != null && mi == null; k = k.BaseType)
				mi = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
			methods[(t, name)] = mi;
			return mi;
		}

		public static bool Call(MonoBehaviour m, string name, params object[] args)
		{
			var mi = Find(m.GetType(), name);
			if (mi == null) return false;
			var ps = mi.GetParameters();
			var a = new object[ps.Length];
			for (int i = 0; i < ps.Length && i < args.Length; i++) a[i] = args[i];
			Guard(m.GetType().Name + "." + name, () => mi.Invoke(m, a));
			return true;
		}

		// As Unity does, a script's exception is logged and the frame goes on with the other scripts.
		public static readonly List<string> errors = new List<string>();
		internal static bool Guard(string where, Action action)
		{
			try { action(); return true; }
			catch (Exception e)
			{
				var inner = e is TargetInvocationException t ? t.InnerException : e;
				errors.Add("error: " + where + ": " + inner);
				Console.WriteLine(errors[errors.Count - 1]);
				return false;
			}
		}

		// Sends a message to every behaviour of the object that has the method, as SendMessage does.
		public static void Send(GameObject g, string name, params object[] args)
		{
			// Reaches every behaviour of the object, active or not, enabled or not; Unity's
			// SendMessage isn't delivered to inactive objects.
			foreach (var m in g.components.OfType<MonoBehaviour>().ToList()) if (!m.destroyed) Call(m, name, args);
		}

		internal static void Step(MonoBehaviour m, Coroutine c)
		{
			while (!c.done && c.stack.Count > 0)
			{
				if (m.destroyed) { c.done = true; return; }
				var it = c.stack.Peek();
				if (!it.MoveNext()) { c.stack.Pop(); continue; }
				var y = it.Current;
				if (y is WaitForSeconds w) { c.wakeAt = Time.time + w.seconds; c.wakeFrame = 0; return; }
				if (y is IEnumerator inner) { c.stack.Push(inner); continue; }
				// null (or anything else) waits for the next frame, paused or not.
				c.wakeAt = Time.time;
				c.wakeFrame = frames + 1;
				return;
			}
			c.done = true;
		}

		public static void LoadScene(string name) { pendingScene = name; }

		public static void Pointer(Vector3 position, bool held) { Input.pointer = position; Input.held = held; }

		static void DoLoadScene(string name)
		{
			foreach (var r in roots.ToList()) if (!r.keep) Kill(r);
			touching.Clear();
			sceneName = name;
			Action b;
			if (scenes.TryGetValue(name, out b)) Build(() => { b(); return 0; });
		}

		// One frame of 1/60 s: Start, physics, Update, coroutines, Invoke, tweens, LateUpdate, then destruction
		// and scene loading at the end of the frame.
		public static void Frame()
		{
			frames++;
			Time.time += Time.deltaTime;
			Time.unscaledTime += Time.frame;
			foreach (var m in Behaviours()) if (m.live && !m.started && !m.destroyed) { m.started = true; Call(m, "Start"); }
			var colliders = Colliders().ToList();
			foreach (var g in Ordered()) if (g.activeInHierarchy) foreach (var rb in g.components.OfType<Rigidbody2D>()) rb.Move(colliders);
			Contacts();
			foreach (var m in Behaviours()) if (m.live && m.started && !m.destroyed && m.gameObject.activeInHierarchy) Call(m, "Update");
			foreach (var m in Behaviours())
			{
				foreach (var c in m.coroutines.ToList())
					if (!c.done && c.wakeAt <= Time.time && c.wakeFrame <= frames && m.live) c.done = !Guard(m.GetType().Name + " coroutine", () => Step(m, c)) || c.done;
				m.coroutines.RemoveAll(c => c.done);
				if (m.destroyed) continue;
				foreach (var inv in m.invokes.ToList())
				{
					if (inv.Value > Time.time || !m.invokes.Contains(inv)) continue;
					m.invokes.Remove(inv);
					if (!m.destroyed) Call(m, inv.Key);
				}
			}
			DG.Tweening.DOTween.Update();
			foreach (var m in Behaviours()) if (m.live && m.started && !m.destroyed) Call(m, "LateUpdate");
			foreach (var d in doomed.ToList())
			{
				if (d.Value > Time.time) continue;
				doomed.Remove(d);
				Kill(d.Key);
			}
			if (pendingScene != null)
			{
				var s = pendingScene;
				pendingScene = null;
				DoLoadScene(s);
			}
		}

		public static void Run(float seconds)
		{
			int n = (int)Math.Round(seconds / Time.frame);
			for (int i = 0; i < n; i++) Frame();
		}

		static void Contacts()
		{
			var cs = Colliders().ToList();
			var now = new HashSet<long>();
			for (int i = 0; i < cs.Count; i++)
				for (int j = i + 1; j < cs.Count; j++)
				{
					var a = cs[i]; var b = cs[j];
					if (a.gameObject == b.gameObject || !Physics2D.Touch(a, b)) continue;
					var ra = a.Box(); var rb = b.Box();
					// A body landed on top touches what it stands on, whatever the rounding of its position.
					const float skin = 0.0001f;
					if (ra.x > rb.x + rb.width + skin || rb.x > ra.x + ra.width + skin || ra.y > rb.y + rb.height + skin || rb.y > ra.y + ra.height + skin) continue;
					// A pair whose trigger state changes (a landed pickup) makes a new contact.
					bool trigger = a.isTrigger || b.isTrigger;
					long key = ((long)Math.Min(a.GetInstanceID(), b.GetInstanceID()) << 32) | (uint)Math.Max(a.GetInstanceID(), b.GetInstanceID());
					if (trigger) key = ~key;
					now.Add(key);
					if (touching.Contains(key)) continue;
					// Only entry events are raised: a pair that stops touching is simply left out
					// of the new set, with no Exit or Stay calls, both of which Unity sends.
					if (trigger)
					{
						Notify(a.gameObject, "OnTriggerEnter2D", b);
						Notify(b.gameObject, "OnTriggerEnter2D", a);
					}
					else
					{
						Notify(a.gameObject, "OnCollisionEnter2D", new Collision2D { other = b });
						Notify(b.gameObject, "OnCollisionEnter2D", new Collision2D { other = a });
					}
				}
			touching = now;
		}

		static void Notify(GameObject g, string name, object arg)
		{
			if (g.destroyed || !g.activeInHierarchy) return;
			foreach (var m in g.components.OfType<MonoBehaviour>().ToList()) if (m.live && !m.destroyed) Call(m, name, arg);
		}

		internal static void Destroy(Object o, float t)
		{
			if (ReferenceEquals(o, null)) return;
			doomed.Add(new KeyValuePair<Object, float>(o, Time.time + t));
		}

		/// <summary>
		/// No OnDestroy message is sent to a behaviour being destroyed, only OnDisable if it was
		/// live; Unity calls OnDestroy on each.
		/// </summary>
		static void Kill(Object o)
		{
			if (o.destroyed) return;
			var g = o as GameObject;
			if (g != null)
			{
				if (g.self) { g.self = false; if (!g.asset) Refresh(g); }
				MarkDestroyed(g);
				if (g.transform.parentT != null) g.transform.parentT.children.Remove(g.transform);
				else roots.Remove(g);
				return;
			}
			var m = o as MonoBehaviour;
			if (m != null && m.live) { m.live = false; Call(m, "OnDisable"); }
			o.destroyed = true;
			var comp = o as Component;
			if (comp != null && comp.go != null) comp.go.components.Remove(comp);
		}

		static void MarkDestroyed(GameObject g)
		{
			g.destroyed = true;
			foreach (var c in g.components) c.destroyed = true;
			foreach (var ch in g.transform.children.ToList()) MarkDestroyed(ch.go);
		}

		// Instantiate: the whole hierarchy, each component copied field by field, references into
		// the original pointed at the copy's counterparts.
		internal static Object Clone(Object original, Vector3? position)
		{
			var go = original as GameObject ?? (original as Component)?.gameObject;
			if (go == null) return original;
			var map = new Dictionary<Object, Object>();
			var copy = Copy(go, null, map);
			foreach (var kv in map)
				if (kv.Key is Component src && !(src is Transform)) CopyFields(src, (Component)kv.Value, map);
			if (position.HasValue) copy.transform.position = position.Value;
			else copy.transform.localPosition = go.transform.localPosition;
			if (building == 0) Refresh(copy);
			if (original is Component) return map[original];
			return copy;
		}

		static GameObject Copy(GameObject g, Transform parent, Dictionary<Object, Object> map)
		{
			var c = new GameObject(g.name, parent == null) { tag = g.tag, layer = g.layer, self = g.self };
			c.transform.localPosition = g.transform.localPosition;
			c.transform.localScale = g.transform.localScale;
			c.transform.rotation = g.transform.rotation;
			map[g] = c;
			map[g.transform] = c.transform;
			if (parent != null) { c.transform.parentT = parent; parent.children.Add(c.transform); }
			foreach (var comp in g.components)
			{
				if (comp is Transform) continue;
				var n = (Component)Activator.CreateInstance(comp.GetType(), true);
				n.go = c;
				n.name = c.name;
				c.components.Add(n);
				map[comp] = n;
			}
			foreach (var ch in g.transform.children) Copy(ch.go, c.transform, map);
			return c;
		}

		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			if (src is Behaviour b) ((Behaviour)dst).on = b.on;
			if (src is Collider col) ((Collider)dst).enabled = col.enabled;
			for (var t = src.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Values that aren't Unity objects, arrays or generic lists are assigned as
					// they are, so a clone shares instances of serializable classes with its
					// original, where Unity's Instantiate gives the clone its own copies; new
					// arrays and lists still share such elements.
					if (f.IsNotSerialized || !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					f.SetValue(dst, Remap(f.GetValue(src), map));
				}
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			if (v is Array arr && !(v is string))
			{
				var a = (Array)arr.Clone();
				for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
				return a;
			}
			if (v is IList list && v.GetType().IsGenericType)
			{
				var l = (IList)Activator.CreateInstance(v.GetType());
				foreach (var e in list) l.Add(Remap(e, map));
				return l;
			}
			return v;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }
	}
}

namespace UnityEngine.UI
{
	/// <summary>
	/// Color starts as default(Color), all zero, so transparent black; Unity's Graphic starts
	/// white.
	/// </summary>
	public class Graphic : Behaviour { public Color color; }
	public class Image : Graphic { }
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser { void Authenticate(Action<bool> callback); }
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
	}
	// No account on this machine: sign-in and score reports answer false.
	public class LocalPlatform : ISocialPlatform, ILocalUser
	{
		public ILocalUser localUser { get { return this; } }
		public void Authenticate(Action<bool> callback) { callback(false); }
		public void ReportScore(long score, string board, Action<bool> callback) { callback(false); }
	}
}

