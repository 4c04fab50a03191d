// Stand-in for the Unity engine: only the members the game's scripts and the host call. It renders nothing
// and integrates no motion; Engine.Frame plays one frame of Unity's loop on the objects of the scene.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 up => new(0, 1, 0);
		public static Vector3 down => new(0, -1, 0);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator * (Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
		public static Vector3 operator / (Vector3 a, float f) => a * (1 / f);
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 0 ? this / magnitude : default;
		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public record struct Color(float r, float g, float b)
	{
		public static Color red => new(1, 0, 0);
		public static Color green => new(0, 1, 0);
		public static Color blue => new(0, 0, 1);
	}

	public record struct Ray(Vector3 origin, Vector3 direction);

	public record struct RaycastHit(Collider collider) { public Rigidbody rigidbody => collider.GetComponent<Rigidbody>(); }

	public struct LayerMask
	{
		public int value;
		public static implicit operator LayerMask(int value) => new() { value = value };
		// TagManager.asset holds only the layer list, one "- name" line a layer.
		static readonly string[] layers = File.ReadAllLines(AppContext.BaseDirectory + "ProjectSettings/TagManager.asset")
			.SkipWhile(l => !l.EndsWith("layers:")).Skip(1).Select(l => l.Trim(' ', '-')).ToArray();
		public static int NameToLayer(string name) => Array.IndexOf(layers, name);
	}

	public class HideInInspector : Attribute { }

	public class RequireComponent(Type type) : Attribute { public Type type = type; }

	public class Object
	{
		public string name;
		/// <summary>
		/// Removes the object from the scene at once, where Unity waits until the end of the frame;
		/// a Component passed here fails the cast, while Unity would remove just that component.
		/// </summary>
		public static void Destroy(Object obj) => Engine.objects.Remove((GameObject)obj);
		public static T FindObjectOfType<T>() => Engine.Live().SelectMany(g => g.components).OfType<T>().FirstOrDefault();
	}

	public class GameObject : Object
	{
		public Transform transform;
		public int layer;
		public bool isStatic, activeSelf = true;
		internal List<Component> components = new();

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		internal bool live => activeSelf && Engine.objects.Contains(this) && (transform.parent == null || transform.parent.gameObject.live);
		public void SetActive(bool value) => activeSelf = value;
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes<RequireComponent>())
				if (!components.Any(r.type.IsInstanceOfType))
					AddComponent(r.type);
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Engine.Call(c, "Awake");
			return c;
		}

		/// <summary>
		/// A message no script handles passes silently, whereas Unity's default RequireReceiver
		/// option reports an error.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (var s in components.OfType<MonoBehaviour>().ToList())
				Engine.Call(s, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>() => Engine.Live().Where(g => g.transform.IsBelow(transform)).SelectMany(g => g.components).OfType<T>().ToArray();
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour { }

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 forward = new(0, 0, 1);
		Vector3 local;

		public Vector3 position {
			// Only the parent's offset is added; the parent's rotation and scale, which Unity
			// applies, are ignored.
			get => parent == null ? local : parent.position + local;
			set => local = parent == null ? value : value - parent.position;
		}

		public void LookAt(Vector3 worldPosition) => forward = (worldPosition - position).normalized;
		internal bool IsBelow(Transform root) => this == root || parent != null && parent.IsBelow(root);
	}

	public class Collider : Component { public bool isTrigger; public virtual Vector3 ClosestPoint(Vector3 point) => point; }

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		public override Vector3 ClosestPoint(Vector3 point)
		{
			var d = point - transform.position;
			return d.magnitude <= radius ? point : transform.position + d.normalized * radius;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new(1, 1, 1);

		public override Vector3 ClosestPoint(Vector3 point)
		{
			Vector3 c = transform.position, h = size / 2;
			return new(Math.Clamp(point.x, c.x - h.x, c.x + h.x), Math.Clamp(point.y, c.y - h.y, c.y + h.y), Math.Clamp(point.z, c.z - h.z, c.z + h.z));
		}
	}

	public class Collision { }

	public enum ForceMode { Force, VelocityChange }

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (!isKinematic)
				velocity += mode == ForceMode.VelocityChange ? force : force * Time.fixedDeltaTime;
		}

		// The upwards modifier lowers the point the push comes from.
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			float d = (transform.position - explosionPosition).magnitude;
			if (d <= explosionRadius)
				AddForce((transform.position - explosionPosition + Vector3.up * upwardsModifier).normalized * explosionForce * (1 - d / explosionRadius));
		}
	}

	public static class Physics
	{
		public static int solverIterationCount = 6;

		// Walks the ray in 1 cm steps; a collider the ray starts inside is not hit.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			var cs = Engine.Colliders().Where(c => (layerMask >> c.gameObject.layer & 1) != 0 && !Touches(c, ray.origin, 0)).ToList();
			hitInfo = new(Enumerable.Range(0, (int)(maxDistance * 100) + 1)
				.Select(i => cs.FirstOrDefault(c => Touches(c, ray.origin + ray.direction.normalized * (i / 100f), 0))).FirstOrDefault(c => c != null));
			return hitInfo.collider != null;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius) => Engine.Colliders().Where(c => Touches(c, position, radius)).ToArray();

		internal static bool Touches(Collider c, Vector3 point, float radius) => (c.ClosestPoint(point) - point).magnitude <= radius;

		internal static bool Overlap(Collider a, Collider b)
		{
			if (a is SphereCollider s)
				return Touches(b, s.transform.position, s.radius);
			if (b is SphereCollider)
				return Overlap(b, a);
			Vector3 d = a.transform.position - b.transform.position, size = ((BoxCollider)a).size + ((BoxCollider)b).size;
			return Math.Abs(d.x) * 2 <= size.x && Math.Abs(d.y) * 2 <= size.y && Math.Abs(d.z) * 2 <= size.z;
		}
	}

	public static class Time { public static float time, deltaTime, smoothDeltaTime, timeScale = 1, fixedDeltaTime = 0.02f; }

	public enum TouchPhase { Began }

	public struct Touch { public TouchPhase phase; public Vector3 position; }

	// The host sets the mouse position, the buttons pressed this frame and the axes.
	public static class Input
	{
		public static Touch[] touches = { };
		public static Vector3 mousePosition;
		public static HashSet<int> mouseButtonsDown = new();
		public static Dictionary<string, float> axes = new();
		public static bool GetMouseButtonDown(int button) => mouseButtonsDown.Contains(button);
		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
	}

	// Looks along +z from its position, 60 degree vertical view, 800 x 600 pixels.
	public class Camera : Behaviour
	{
		/// <summary>
		/// Takes the first live camera, whereas Unity looks for the camera tagged MainCamera.
		/// </summary>
		public static Camera main => Object.FindObjectOfType<Camera>();

		public Ray ScreenPointToRay(Vector3 pos)
		{
			float k = MathF.Tan(MathF.PI / 6) / 300;
			return new Ray(transform.position, new Vector3((pos.x - 400) * k, (pos.y - 300) * k, 1).normalized);
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, float> values = new();
		public void SetFloat(string name, float value) => values[name] = value;
		public float GetFloat(string name) => values.GetValueOrDefault(name);
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public List<AudioClip> played = new();
		/// <summary>
		/// Nothing is played: volumeScale and mute are ignored, and the clip is only added to
		/// played.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) => played.Add(clip);
	}

	public class LineRenderer : Component
	{
		Vector3[] positions = { };

		public int positionCount { get => positions.Length; set => Array.Resize(ref positions, value); }
		public void SetPosition(int index, Vector3 position) => positions[index] = position;
		public Vector3 GetPosition(int index) => positions[index];
	}

	/// <summary>
	/// NextSingle never reaches 1, so max is never returned, while Unity's float Range can return
	/// max.
	/// </summary>
	public static class Random { public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min); }

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Engine
	{
		internal static List<GameObject> objects = new();
		static HashSet<MonoBehaviour> started = new();
		internal static HashSet<(Collider, Collider)> touching = new();
		static float frameTime, fixedTime;

		internal static List<GameObject> Live() => objects.Where(g => g.live).ToList();
		internal static List<Collider> Colliders() => Live().SelectMany(g => g.components).OfType<Collider>().ToList();
		/// <summary>
		/// Scripts are gathered without checking enabled, so a disabled behaviour still gets Start,
		/// FixedUpdate and Update here, unlike in Unity.
		/// </summary>
		static List<MonoBehaviour> Scripts() => Live().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();

		internal static void Call(object target, string method, object value = null)
		{
			var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
		}

		// One frame of real time: Start, the fixed steps that fit the scaled time, Update, LateUpdate.
		public static void Frame(float seconds = 1 / 60f)
		{
			foreach (var s in Scripts().Where(started.Add))
				Call(s, "Start");
			frameTime += seconds * Time.timeScale;
			while (fixedTime + Time.fixedDeltaTime <= frameTime) {
				Time.time = fixedTime += Time.fixedDeltaTime;
				foreach (var s in Scripts())
					Call(s, "FixedUpdate");
				Contacts();
			}
			Time.time = frameTime;
			Time.deltaTime = Time.smoothDeltaTime = seconds * Time.timeScale;
			foreach (var m in new[] { "Update", "LateUpdate" })
				foreach (var s in Scripts())
					Call(s, m);
			Input.mouseButtonsDown.Clear();
		}

		// Overlaps that began or ended in this step, where one of the two has a Rigidbody.
		static void Contacts()
		{
			var cs = Colliders();
			var now = cs.SelectMany((a, i) => cs.Skip(i + 1).Where(b => (a.GetComponent<Rigidbody>() ?? b.GetComponent<Rigidbody>()) != null && Physics.Overlap(a, b))
				.Select(b => (a, b))).ToHashSet();
			// Only Enter and Exit are sent; Unity also sends the Stay messages every step while a
			// contact lasts.
			foreach (var (a, b) in now.Except(touching))
				Message(a, b, "Enter");
			foreach (var (a, b) in touching.Except(now))
				Message(a, b, "Exit");
			touching = now;
		}

		static void Message(Collider a, Collider b, string when)
		{
			bool trigger = a.isTrigger || b.isTrigger;
			// The Collision given to OnCollision methods is empty, unlike Unity's, which carries
			// the other collider and the contact points.
			a.gameObject.SendMessage((trigger ? "OnTrigger" : "OnCollision") + when, trigger ? b : new Collision());
			b.gameObject.SendMessage((trigger ? "OnTrigger" : "OnCollision") + when, trigger ? a : new Collision());
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text; public Color color; }
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	// Scenes are not written here, so a scene loads empty; Single clears all objects.
	public static class SceneManager
	{
		public static List<string> loadedSceneNames = new();

		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			if (mode == LoadSceneMode.Single) {
				loadedSceneNames.Clear();
				Engine.objects.Clear();
				Engine.touching.Clear();
			}
			loadedSceneNames.Add(sceneName);
		}
	}
}
