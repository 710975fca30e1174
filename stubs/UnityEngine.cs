// Stand-in for the Unity engine (namespace UnityEngine and the namespaces the scripts name).
// Unity cannot run here, so this plain replacement holds only the members the game calls. The
// object model, messages (Awake, Start, Update, FixedUpdate, OnGUI, SendMessage),
// Invoke, coroutines, time, scene loads, Resources, PlayerPrefs and the math do their real work;
// components keep their state, and nothing is rendered, heard or simulated. The host's part
// (running frames, reset, input, Resources registrations, the log) is UnityStandIn.Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityStandIn;

namespace UnityEngine.SceneManagement { internal static class Namespace { } }
namespace UnityEngine.Events { internal static class Namespace { } }
namespace UnityEngine.EventSystems { internal static class Namespace { } }

namespace UnityEngine
{
	public enum HideFlags { HideAndDontSave = 61 }
	public enum ThreadPriority { Low = 0, Normal = 2 }
	public enum TextureFormat { RGB24 = 3 }
	public enum TouchPhase { Began, Moved, Ended }

	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }

	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }
		public HideFlags hideFlags { get; set; }

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		public static implicit operator bool(Object o) { return Alive(o); }

		// A destroyed object equals null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			if (!Alive(a) || !Alive(b)) return Alive(a) == Alive(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && !Alive(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		internal Object ShallowCopy() { return (Object)MemberwiseClone(); }

		public static void Destroy(Object obj) { Host.Destroy(obj, 0f); }
		/// <summary>
		/// A non-GameObject original is only copied field by field with no new GameObject, so a
		/// copied component still belongs to the original's object; Unity's Instantiate of a
		/// component clones its whole GameObject and returns the copy's component.
		/// </summary>
		public static Object Instantiate(Object original) { return Host.Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Host.Clone(original, position, rotation); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go) go.transform.root.gameObject.keptOnLoad = true;
		}

		public static Object FindObjectOfType(Type type) { return Host.SceneComponents().FirstOrDefault(type.IsInstanceOfType); }
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, isAsset, keptOnLoad;
		string tagName = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			Attach(new Transform());
			Host.objects.Add(this);
			foreach (Type type in components) AddComponent(type);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public string tag { get { return tagName; } set { tagName = value; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		internal bool inScene { get { return !destroyed && !transform.root.gameObject.isAsset; } }

		public void SetActive(bool value)
		{
			// Only Awake is sent here; no OnEnable or OnDisable runs on activation or
			// deactivation, unlike Unity.
			active = value;
			if (value) Host.Awaken(this);
		}

		public bool CompareTag(string tag) { return tagName == tag; }

		internal void Attach(Component c)
		{
			c.owner = this;
			if (c is Transform t)
			{
				if (transform != null) { t.TakeOver(transform); components.Remove(transform); }
				transform = t;
				components.Insert(0, t);
			}
			else components.Add(c);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (inScene && activeInHierarchy) Host.Awake(c);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

		// Active objects only, this one first, then its children depth first.
		public T[] GetComponentsInChildren<T>()
		{
			var found = new List<T>();
			Collect(this, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> found)
		{
			if (!go.activeInHierarchy) return;
			found.AddRange(go.components.OfType<T>());
			foreach (Transform child in go.transform.children) Collect(child.gameObject, found);
		}

		public void SendMessage(string methodName, object value)
		{
			// A message that no script handles is dropped silently here, while Unity's SendMessage
			// by default logs an error when there is no receiver.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) Host.Call(b, methodName, value);
		}

		public static GameObject Find(string name) { return Host.SceneObjects().FirstOrDefault(g => g.name == name); }
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag) { return Host.SceneObjects().FirstOrDefault(g => g.CompareTag(tag)); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.SceneObjects().Where(g => g.CompareTag(tag)).ToArray(); }
	}

	public class Component : Object
	{
		internal GameObject owner;
		internal bool awoken, started;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }

		// A copy made by Instantiate gets its own copies of the state that a stand-in keeps in collections.
		internal virtual void AfterCopy() { }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Switching this sends no OnEnable or OnDisable here, unlike Unity; a disabled script only
		/// stops getting Start, FixedUpdate, Update and OnGUI from the host, and its invokes still
		/// run.
		/// </summary>
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) { Host.AddInvoke(this, methodName, time, -1f); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			if (repeatRate <= 0f) throw new ArgumentException("Invoke repeat rate has to be larger than 0");
			Host.AddInvoke(this, methodName, time, repeatRate);
		}

		/// <summary>
		/// A coroutine started on an inactive object is accepted here and runs to its first yield,
		/// then is dropped in the next frame; Unity refuses to start it and logs an error.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction { internal bool done; }
	public class AsyncOperation : YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		Vector3 localScl = Vector3.one;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		internal void TakeOver(Transform old)
		{
			localPos = old.localPos; localRot = old.localRot; localScl = old.localScl;
			parentTransform = old.parentTransform;
			if (parentTransform != null) parentTransform.children[parentTransform.children.IndexOf(old)] = this;
			children.AddRange(old.children);
			foreach (Transform child in children) child.parentTransform = this;
		}

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }

		public Vector3 position
		{
			get { return parentTransform == null ? localPos : parentTransform.TransformPoint(localPos); }
			set { localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
			set { localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		internal Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		// Setting the parent keeps the world position and rotation.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
				if (value != null && gameObject.inScene && gameObject.activeInHierarchy) Host.Awaken(gameObject);
			}
		}

		public Transform Find(string name)
		{
			Transform found = this;
			foreach (string part in name.Split('/'))
			{
				found = found.children.FirstOrDefault(c => c.name == part);
				if (found == null) return null;
			}
			return found;
		}

		public Transform FindChild(string name) { return Find(name); }

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		Vector3 TransformPoint(Vector3 point)
		{
			Vector3 inParent = localPos + localRot * new Vector3(localScl.x * point.x, localScl.y * point.y, localScl.z * point.z);
			return parentTransform == null ? inParent : parentTransform.TransformPoint(inParent);
		}

		Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 inParent = parentTransform == null ? point : parentTransform.InverseTransformPoint(point);
			Vector3 p = Quaternion.Inverse(localRot) * (inParent - localPos);
			return new Vector3(p.x / localScl.x, p.y / localScl.y, p.z / localScl.z);
		}

		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Translate(Vector3 translation) { position += TransformDirection(translation); }
		public void Rotate(float xAngle, float yAngle, float zAngle) { localRot = localRot * Quaternion.Euler(xAngle, yAngle, zAngle); }
		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
	}

	public sealed class RectTransform : Transform
	{
		public Vector2 anchoredPosition { get; set; }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)Host.time; } }
		public static float timeScale { get; set; } = 1f;
	}

	public struct Touch
	{
		public TouchPhase phase { get; set; }
		public Vector2 position { get; set; }
	}

	public static class Input
	{
		internal static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static Vector3 acceleration { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
	}

	public static class SystemInfo
	{
		public static int systemMemorySize { get; internal set; }
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		/// <summary>
		/// Nothing is written anywhere: the values live only in the in-memory dictionary that
		/// Host.Reset clears, whereas Unity's PlayerPrefs.Save writes them to storage.
		/// </summary>
		public static void Save() { }
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Write(Convert.ToString(message)); }
		public static void LogError(object message) { Host.Write("Error: " + message); }
	}

	public static class Resources
	{
		/// <summary>
		/// An unregistered path gives a blank placeholder that later loads of the path return
		/// again, never null as Unity gives for a missing asset; the untyped Load always makes that
		/// placeholder a GameObject.
		/// </summary>
		public static Object Load(string path) { return Host.LoadResource(path, typeof(GameObject)); }
		public static T Load<T>(string path) where T : Object { return (T)Host.LoadResource(path, typeof(T)); }
		/// <summary>
		/// Frees nothing here; a coroutine that yields the result waits just one frame.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.Normal;
		/// <summary>
		/// The load happens at the end of the frame and adds nothing: it only removes the current
		/// scene's root objects that are not kept and records the name, unlike Unity, which also
		/// builds the named scene's objects.
		/// </summary>
		public static void LoadLevel(string name) { Host.pendingLevel = name; }
	}

	public static class Shader
	{
		public static void WarmupAllShaders() { }
	}

	public sealed class Camera : Behaviour
	{
		public static Camera main
		{
			get { return Host.SceneObjects().Where(g => g.CompareTag("MainCamera")).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		public float[] layerCullDistances { get; set; } = new float[32];
	}

	public sealed class Animator : Behaviour
	{
		Dictionary<string, float> parameters = new Dictionary<string, float>();
		internal override void AfterCopy() { parameters = new Dictionary<string, float>(parameters); }

		/// <summary>
		/// Any name is stored, declared or not; Unity ignores a parameter that its controller lacks
		/// and warns.
		/// </summary>
		public void SetBool(string name, bool value) { parameters[name] = value ? 1f : 0f; }
		public bool GetBool(string name) { return GetFloat(name) != 0f; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public float GetFloat(string name) { return parameters.TryGetValue(name, out float v) ? v : 0f; }
		/// <summary>
		/// The trigger stays set until SetBool clears it, since no state ever consumes it here;
		/// Unity resets a trigger once a transition uses it.
		/// </summary>
		public void SetTrigger(string name) { SetBool(name, true); }
		public static int StringToHash(string name) { return name.GetHashCode(); }
		// No animator controller is loaded here: there are no layers and no states.
		public int GetLayerIndex(string layerName) { return -1; }
		public bool HasState(int layerIndex, int stateID) { return false; }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public sealed class CharacterController : Collider
	{
		/// <summary>
		/// Moves by the whole motion with nothing in the way, unlike Unity, where colliders stop or
		/// slide the controller.
		/// </summary>
		public void Move(Vector3 motion) { transform.position += motion; }
	}

	public sealed class Rigidbody : Component
	{
		/// <summary>
		/// No body is simulated here, so this flag changes nothing: gravity and forces never move a
		/// non-kinematic body, unlike Unity.
		/// </summary>
		public bool isKinematic { get; set; }
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public void MovePosition(Vector3 position) { transform.position = position; }
		public void MoveRotation(Quaternion rotation) { transform.rotation = rotation; }
	}

	public struct ContactPoint
	{
		public ContactPoint(Vector3 point) { this.point = point; }
		public Vector3 point { get; }
	}

	// Built by the host to deliver a collision message.
	public sealed class Collision
	{
		public Collision(GameObject other, params ContactPoint[] contacts) { gameObject = other; this.contacts = contacts; }
		public GameObject gameObject { get; }
		public ContactPoint[] contacts { get; }
	}

	public static class Physics
	{
		internal static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();

		public static void IgnoreCollision(Collider collider1, Collider collider2)
		{
			ignored.Add((collider1, collider2));
			ignored.Add((collider2, collider1));
		}

		public static bool GetIgnoreCollision(Collider collider1, Collider collider2) { return ignored.Contains((collider1, collider2)); }

		// Colliders are taken as points at their object's position.
		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return Host.SceneComponents().OfType<Collider>().Where(c => c.enabled && Vector3.Distance(c.transform.position, position) <= radius).ToArray();
		}
	}

	public sealed class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public bool enableEmission { get; set; } = true;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public sealed class ReflectionProbe : Behaviour
	{
		public int RenderProbe() { return ++renders; }
		int renders;
	}

	public class Renderer : Component
	{
		public Material material { get; set; }
	}

	public sealed class SkinnedMeshRenderer : Renderer { }
	public sealed class Material : Object { }
	public sealed class Sprite : Object { }
	public sealed class AudioClip : Object { }
	public class Texture : Object { }

	public sealed class Texture2D : Texture
	{
		readonly Color[] pixels;

		public Texture2D(int width, int height, TextureFormat format, bool mipChain)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public int width { get; }
		public int height { get; }

		public void SetPixel(int x, int y, Color color)
		{
			if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = color;
		}

		public Color GetPixel(int x, int y) { return pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)]; }
		/// <summary>
		/// miplevel is ignored here: the colors always go into the one full-size pixel array.
		/// </summary>
		public void SetPixels(Color[] colors, int miplevel) { Array.Copy(colors, pixels, Math.Min(colors.Length, pixels.Length)); }
		public void Apply() { }
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = clip != null;
			Host.Write("Audio: play " + clip?.name + (loop ? " (loop)" : "") + (mute ? " (muted)" : ""));
		}

		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip oneShot) { Host.Write("Audio: one shot " + oneShot?.name + (mute ? " (muted)" : "")); }
	}

	public sealed class CanvasGroup : Behaviour
	{
		float groupAlpha = 1f;
		public float alpha { get { return groupAlpha; } set { groupAlpha = Mathf.Clamp01(value); } }
		public bool blocksRaycasts { get; set; } = true;
	}

	public sealed class Canvas : Behaviour
	{
		public Camera worldCamera { get; set; }
	}

	public static class GUI
	{
		public static void DrawTexture(Rect position, Texture image) { Host.GuiDraws.Add(new GuiDraw(position, image, Host.guiAngle)); }
	}

	public static class GUIUtility
	{
		// Turns every later draw of this OnGUI call about the pivot.
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { Host.guiAngle += angle; }
	}

	// Nothing is rendered, so a draw's place is not kept.
	public struct Rect
	{
		public Rect(float x, float y, float width, float height) { }
	}

	public struct Color
	{
		readonly float r, g, b, a;
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		internal static Vector2 zero { get { return new Vector2(0f, 0f); } }
		public override string ToString() { return "(" + x + ", " + y + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }
		internal static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }

		public void Set(float newX, float newY, float newZ) { x = newX; y = newY; z = newZ; }
		internal float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public Vector3 normalized
		{
			get { float m = magnitude; return m > 1e-5f ? this * (1f / m) : zero; }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
		internal static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion
	{
		internal float x, z, w;
		public float y;
		internal Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2f;
			return v + t * q.w + Vector3.Cross(u, t);
		}

		internal static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		static Quaternion Axis(Vector3 axis, float degrees)
		{
			double half = degrees * Math.PI / 360.0;
			float s = (float)Math.Sin(half);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
		}

		// Unity's order: about z first, then x, then y.
		public static Quaternion Euler(float x, float y, float z)
		{
			return Axis(Vector3.up, y) * Axis(new Vector3(1f, 0f, 0f), x) * Axis(Vector3.forward, z);
		}

		public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

		public Vector3 eulerAngles
		{
			get
			{
				// Rows of the rotation matrix that the Euler order above gives.
				double m12 = 2 * (y * z - w * x), m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z);
				double m02 = 2 * (x * z + w * y), m22 = 1 - 2 * (x * x + y * y);
				double ex = Math.Asin(Math.Max(-1.0, Math.Min(1.0, -m12)));
				double ey, ez;
				if (Math.Abs(m12) < 0.9999) { ey = Math.Atan2(m02, m22); ez = Math.Atan2(m10, m11); }
				else { ey = Math.Atan2(-2 * (x * z - w * y), 1 - 2 * (y * y + z * z)); ez = 0; }
				return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
			}
		}

		static float Degrees(double radians) { return Mathf.Repeat((float)(radians * 180.0 / Math.PI), 360f); }

		public static Quaternion LookRotation(Vector3 forward)
		{
			Vector3 upwards = Vector3.up;
			Vector3 f = forward.normalized;
			if (f.magnitude < 1e-5f) return identity;
			Vector3 r = Vector3.Cross(upwards, f).normalized;
			if (r.magnitude < 1e-5f) r = new Vector3(1f, 0f, 0f);
			Vector3 u = Vector3.Cross(f, r);
			double trace = r.x + u.y + f.z;
			Quaternion q;
			if (trace > 0)
			{
				double s = Math.Sqrt(trace + 1.0) * 2;
				q = new Quaternion((float)((u.z - f.y) / s), (float)((f.x - r.z) / s), (float)((r.y - u.x) / s), (float)(0.25 * s));
			}
			else if (r.x > u.y && r.x > f.z)
			{
				double s = Math.Sqrt(1.0 + r.x - u.y - f.z) * 2;
				q = new Quaternion((float)(0.25 * s), (float)((u.x + r.y) / s), (float)((f.x + r.z) / s), (float)((u.z - f.y) / s));
			}
			else if (u.y > f.z)
			{
				double s = Math.Sqrt(1.0 + u.y - r.x - f.z) * 2;
				q = new Quaternion((float)((u.x + r.y) / s), (float)(0.25 * s), (float)((f.y + u.z) / s), (float)((f.x - r.z) / s));
			}
			else
			{
				double s = Math.Sqrt(1.0 + f.z - r.x - u.y) * 2;
				q = new Quaternion((float)((f.x + r.z) / s), (float)((f.y + u.z) / s), (float)(0.25 * s), (float)((r.y - u.x) / s));
			}
			return Normalize(q);
		}

		static float Dot(Quaternion a, Quaternion b) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }

		static Quaternion Normalize(Quaternion q)
		{
			float m = (float)Math.Sqrt(Dot(q, q));
			return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
		}

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t);
			float sign = Dot(a, b) < 0f ? -1f : 1f;
			return Normalize(new Quaternion(a.x + (sign * b.x - a.x) * t, a.y + (sign * b.y - a.y) * t, a.z + (sign * b.z - a.z) * t, a.w + (sign * b.w - a.w) * t));
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t);
			float cos = Dot(a, b);
			if (cos < 0f) { b = new Quaternion(-b.x, -b.y, -b.z, -b.w); cos = -cos; }
			if (cos > 0.9995f) return Lerp(a, b, t);
			double angle = Math.Acos(cos);
			float wa = (float)(Math.Sin((1 - t) * angle) / Math.Sin(angle)), wb = (float)(Math.Sin(t * angle) / Math.Sin(angle));
			return new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
		}
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static int Clamp(int value, int min, int max) { return value < min ? min : value > max ? max : value; }
		public static int Max(int a, int b) { return a > b ? a : b; }
		internal static float Clamp01(float value) { return Clamp(value, 0f, 1f); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Round(float f) { return (float)Math.Round(f, MidpointRounding.ToEven); }
		internal static float Repeat(float t, float length) { return Clamp(t - (float)Math.Floor(t / length) * length, 0f, length); }

		public static float LerpAngle(float a, float b, float t)
		{
			float delta = Repeat(b - a, 360f);
			if (delta > 180f) delta -= 360f;
			return a + delta * Clamp01(t);
		}
	}
}

namespace UnityStandIn
{
	using UnityEngine;
	using UnityEngine.UI;

	public struct GuiDraw
	{
		public GuiDraw(Rect position, Texture image, float angle) { this.position = position; this.image = image; this.angle = angle; }
		public readonly Rect position;
		public readonly Texture image;
		public readonly float angle;
	}

	/// <summary>
	/// The host's part of the stand-in engine: it runs frames at a fixed frame time, resets the
	/// engine, sets the input, registers Resources assets and keeps the log. A button click is a
	/// call of the handler; a collision is SendMessage("OnCollisionEnter", collision).
	/// </summary>
	public static class Host
	{
		sealed class Invocation { public MonoBehaviour target; public string method; public double due; public float rate; }
		sealed class Routine { public MonoBehaviour owner; public Stack<IEnumerator> stack = new Stack<IEnumerator>(); public double wakeAt; public Coroutine waitFor, handle; public int startFrame; }

		public static float FrameTime = 0.02f;
		public const float FixedTime = 0.02f;
		public static bool Echo = true;
		public static readonly List<string> Log = new List<string>();
		public static readonly List<GuiDraw> GuiDraws = new List<GuiDraw>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Graphic> fades = new List<Graphic>();
		internal static double time;
		internal static float guiAngle;
		internal static string pendingLevel;
		static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<(Object obj, double at)> doomed = new List<(Object, double)>();
		static readonly Dictionary<(Type, string), System.Reflection.MethodInfo> methods = new Dictionary<(Type, string), System.Reflection.MethodInfo>();
		static float fixedBacklog;
		static int frame;

		public static void Reset()
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			objects.Clear(); fades.Clear(); resources.Clear(); invokes.Clear(); routines.Clear(); doomed.Clear();
			Log.Clear(); GuiDraws.Clear(); PlayerPrefs.ints.Clear(); Physics.ignored.Clear();
			time = 0; fixedBacklog = 0; frame = 0; pendingLevel = null;
			Time.timeScale = 1f; Time.deltaTime = 0f;
			Input.touches = new Touch[0]; Input.acceleration = Vector3.zero;
			Screen.width = 1920; Screen.height = 1080; SystemInfo.systemMemorySize = 2048;
			Application.loadedLevelName = ""; Application.backgroundLoadingPriority = ThreadPriority.Normal;
			SIS.BillingService.Reset(); Tapstream.Reset();
		}

		public static void SetAcceleration(Vector3 acceleration) { Input.acceleration = acceleration; }
		public static void SetTouches(params Touch[] touches) { Input.touches = touches; }
		public static void SetMemory(int megabytes) { SystemInfo.systemMemorySize = megabytes; }
		public static void RegisterResource(string path, Object asset) { resources[path] = asset; }
		public static T[] FindAll<T>() { return SceneComponents().OfType<T>().ToArray(); }

		/// <summary>A prefab: an asset outside the scene, registered under the path and named after its last part.</summary>
		public static GameObject Prefab(string path)
		{
			var prefab = new GameObject(path.Substring(path.LastIndexOf('/') + 1)) { isAsset = true };
			resources[path] = prefab;
			return prefab;
		}

		/// <summary>Runs frames until the given span of unscaled time has passed.</summary>
		public static void RunFor(float seconds) { RunFrames((int)Math.Ceiling(seconds / FrameTime - 1e-4)); }

		public static void RunFrames(int count)
		{
			for (int i = 0; i < count; i++) Step();
		}

		static void Step()
		{
			frame++;
			float scaled = FrameTime * Time.timeScale;
			time += scaled;
			Time.deltaTime = scaled;
			foreach (MonoBehaviour b in Behaviours())
			{
				if (!b.started && Runs(b)) { b.started = true; if (Call(b, "Start", null) is IEnumerator r) StartCoroutine(b, r); }
			}
			for (fixedBacklog += scaled; fixedBacklog >= FixedTime - 1e-5f; fixedBacklog -= FixedTime)
			{
				Time.deltaTime = FixedTime;
				Message("FixedUpdate");
			}
			Time.deltaTime = scaled;
			// No LateUpdate message is sent in this frame loop, unlike Unity, which calls it after
			// every Update.
			Message("Update");
			RunInvokes();
			RunRoutines();
			foreach (Graphic g in fades.ToList()) if (g.destroyed || g.StepFade(scaled, FrameTime)) fades.Remove(g);
			GuiDraws.Clear();
			// OnGUI runs once a frame here, after the draws are cleared, while Unity calls OnGUI
			// several times a frame, once for each GUI event.
			foreach (MonoBehaviour b in Behaviours()) if (b.started && Runs(b)) { guiAngle = 0f; Call(b, "OnGUI", null); }
			EndOfFrame();
		}

		static List<MonoBehaviour> Behaviours() { return SceneComponents().OfType<MonoBehaviour>().ToList(); }
		static bool Runs(MonoBehaviour b) { return !b.destroyed && b.awoken && b.enabled && b.gameObject.inScene && b.gameObject.activeInHierarchy; }

		static void Message(string name)
		{
			foreach (MonoBehaviour b in Behaviours()) if (b.started && Runs(b)) Call(b, name, null);
		}

		internal static IEnumerable<GameObject> SceneObjects() { return objects.Where(g => g.inScene && g.activeInHierarchy).ToList(); }
		internal static IEnumerable<Component> SceneComponents() { return SceneObjects().SelectMany(g => g.components).ToList(); }

		/// <summary>Calls a message by name, public or private, as Unity does; returns what it returns.</summary>
		internal static object Call(MonoBehaviour target, string name, object argument)
		{
			var key = (target.GetType(), name);
			if (!methods.TryGetValue(key, out var method))
			{
				for (Type t = target.GetType(); method == null && t != null; t = t.BaseType)
				{
					method = t.GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
				}
				methods[key] = method;
			}
			if (method == null) return null;
			try
			{
				return method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { argument });
			}
			catch (System.Reflection.TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		internal static void Awake(Component c)
		{
			c.awoken = true;
			if (c is MonoBehaviour b) Call(b, "Awake", null);
		}

		internal static void Awaken(GameObject go)
		{
			if (!go.inScene || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToList()) if (!c.awoken && !c.destroyed) Awake(c);
			foreach (Transform child in go.transform.children.ToList()) Awaken(child.gameObject);
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float delay, float rate)
		{
			invokes.Add(new Invocation { target = target, method = method, due = time + delay, rate = rate });
		}

		static void RunInvokes()
		{
			foreach (Invocation call in invokes.OrderBy(i => i.due).ToList())
			{
				if (call.target.destroyed) { invokes.Remove(call); continue; }
				if (call.due > time + 1e-5) continue;
				if (call.rate > 0f) call.due += call.rate; else invokes.Remove(call);
				Call(call.target, call.method, null);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var r = new Routine { owner = owner, handle = new Coroutine(), startFrame = frame };
			r.stack.Push(routine);
			routines.Add(r);
			Advance(r);
			return r.handle;
		}

		static void Advance(Routine r)
		{
			r.waitFor = null;
			while (true)
			{
				IEnumerator top = r.stack.Peek();
				if (!top.MoveNext())
				{
					r.stack.Pop();
					if (r.stack.Count > 0) continue;
					r.handle.done = true;
					routines.Remove(r);
					return;
				}
				object yielded = top.Current;
				if (yielded is IEnumerator nested) { r.stack.Push(nested); continue; }
				if (yielded is WaitForSeconds wait) r.wakeAt = time + wait.seconds;
				if (yielded is Coroutine other) r.waitFor = other;
				return;
			}
		}

		// A coroutine ends with its object's deactivation or destruction, not with a disabled script.
		static void RunRoutines()
		{
			foreach (Routine r in routines.ToList())
			{
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); continue; }
				if (r.startFrame == frame || r.wakeAt > time + 1e-5 || (r.waitFor != null && !r.waitFor.done)) continue;
				Advance(r);
			}
		}

		internal static void Destroy(Object obj, float delay)
		{
			if (obj) doomed.Add((obj, time + delay));
		}

		static void EndOfFrame()
		{
			foreach (var entry in doomed.ToList())
			{
				if (entry.at > time + 1e-5) continue;
				doomed.Remove(entry);
				Remove(entry.obj);
			}
			if (pendingLevel == null) return;
			string level = pendingLevel;
			pendingLevel = null;
			foreach (GameObject go in objects.Where(g => g.inScene && g.transform.parent == null && !g.keptOnLoad && g.hideFlags != HideFlags.HideAndDontSave).ToList()) Remove(go);
			Application.loadedLevelName = level;
			Write("Loaded level " + level);
		}

		static void Remove(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToList()) Remove(child.gameObject);
				foreach (Component c in go.components.ToList()) Remove(c);
				go.transform.parent?.children.Remove(go.transform);
				objects.Remove(go);
			}
			else if (obj is Component c)
			{
				c.gameObject.components.Remove(c);
			}
			obj.destroyed = true;
		}

		internal static Object LoadResource(string path, Type type)
		{
			if (resources.TryGetValue(path, out Object found)) return found;
			// What no host registered is a blank placeholder named after the path's last part.
			Object blank = type == typeof(GameObject) ? new GameObject { isAsset = true } : (Object)Activator.CreateInstance(type, true);
			blank.name = path.Substring(path.LastIndexOf('/') + 1);
			return resources[path] = blank;
		}

		/// <summary>Instantiate: copies an object; a GameObject with its children and components, references among them pointed at the copies.</summary>
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (!(original is GameObject source))
			{
				Object copy = original.ShallowCopy();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>();
			GameObject clone = CopyTree(source, null, map);
			clone.name = source.name + "(Clone)";
			foreach (Object part in map.Values) if (part is Component c) Repoint(c, map);
			clone.isAsset = false;
			if (position.HasValue) clone.transform.position = position.Value;
			if (rotation.HasValue) clone.transform.rotation = rotation.Value;
			Write("Instantiate " + clone.name);
			Awaken(clone);
			return clone;
		}

		// The copy stays out of the scene, unawakened, until its references point at the copies.
		static GameObject CopyTree(GameObject source, GameObject parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag, active = source.active, isAsset = parent == null };
			if (parent != null) copy.transform.parent = parent.transform;
			map[source] = copy;
			foreach (Component c in source.components)
			{
				Component part;
				if (c is Transform t)
				{
					Transform tc = t is RectTransform rt ? new RectTransform { anchoredPosition = rt.anchoredPosition } : new Transform();
					copy.Attach(tc);
					tc.localPosition = t.localPosition;
					tc.localRotation = t.localRotation;
					tc.localScale = t.localScale;
					part = tc;
				}
				else
				{
					// Every field is copied, private and non-serialized ones too, and references
					// other than Objects and Object arrays keep pointing at the same instances
					// unless AfterCopy replaces them; Unity's Instantiate copies serialized fields
					// only and leaves the rest at their defaults.
					part = (Component)c.ShallowCopy();
					part.awoken = part.started = false;
					copy.Attach(part);
					part.AfterCopy();
				}
				map[c] = part;
			}
			foreach (Transform child in source.transform.children) CopyTree(child.gameObject, copy, map);
			return copy;
		}

		static void Repoint(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
			{
				foreach (var field in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(c);
					if (value is Object o && map.TryGetValue(o, out Object mapped)) field.SetValue(c, mapped);
					else if (value is Object[] array && array.Any(e => e is object && map.ContainsKey(e)))
					{
						var copy = (Object[])array.Clone();
						for (int i = 0; i < copy.Length; i++) if (copy[i] is object && map.TryGetValue(copy[i], out Object m)) copy[i] = m;
						field.SetValue(c, copy);
					}
				}
			}
		}

		internal static void Write(string line)
		{
			Log.Add(line);
			if (Echo) Console.WriteLine(line);
		}
	}
}
