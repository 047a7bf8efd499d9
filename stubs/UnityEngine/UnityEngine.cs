// Stand-in for the Unity engine, which can't be had here: a frame loop and what the code calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#pragma warning disable CS0660, CS0661
namespace UnityEngine {
	public static class Engine {
		static int frame;
		static readonly List<(MonoBehaviour owner, IEnumerator routine, int frame)> coroutines = new();

		// Start where due, Update, Rigidbody motion (no gravity, no collisions), due coroutines.
		public static void Frame(float deltaTime) {
			Time.deltaTime = deltaTime;
			// Advances by the simulated step, not by a real clock as in Unity.
			Time.realtimeSinceStartup += deltaTime;
			frame++;
			foreach (var b in Live<MonoBehaviour>().FindAll(b => b.enabled && !b.started)) {
				b.started = true;
				if (Call(b, "Start") is IEnumerator routine)
					b.StartCoroutine(routine);
			}
			foreach (var b in Live<MonoBehaviour>())
				if (b && b.enabled && b.started)
					Call(b, "Update");
			foreach (var body in Live<Rigidbody>())
				body.transform.position += body.velocity * deltaTime;
			foreach (var c in coroutines.ToArray())
				if (c.frame < frame && !(c.routine.Current is WaitForSecondsRealtime wait && wait.until > Time.realtimeSinceStartup)) {
					coroutines.Remove(c);
					if (c.owner)
						c.owner.StartCoroutine(c.routine);
				}
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext())
				coroutines.Add((owner, routine, frame));
		}

		internal static List<T> Live<T>() => GameObject.all.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().ToList();
		internal static object Call(object target, string method) =>
			target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);
	}

	public class Object {
		internal bool destroyed;

		// A destroyed object equals null and is false.
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
		public static bool operator !=(Object a, Object b) => !(a == b);

		public static T Instantiate<T>(T original) where T : Component {
			var source = original.gameObject;
			// The copy is always active and gets Awake even from an inactive original, while Unity
			// keeps the original's active state; fields are copied shallowly.
			var copy = new GameObject(null);
			copy.components.AddRange(source.components.Select(c => c.CopyTo(copy)));
			copy.components.ForEach(c => Engine.Call(c, "Awake"));
			return (T)copy.components[source.components.IndexOf(original)];
		}

		public static void Destroy(Object obj) {
			// Only a GameObject can be passed, and it goes at once with no children; Unity also
			// takes a component and destroys at the end of the frame.
			var go = (GameObject)obj;
			go.destroyed = true;
			GameObject.all.Remove(go);
			foreach (var c in go.components) {
				Engine.Call(c, "OnDestroy");
				c.destroyed = true;
			}
		}

		public static T FindObjectOfType<T>() => Engine.Live<T>().FirstOrDefault();
		/// <summary>
		/// Does nothing, as there are no scene loads here to survive.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { }
	}

	public class GameObject : Object {
		internal static readonly List<GameObject> all = new();
		internal readonly List<Component> components = new();
		public readonly Transform transform;
		public string tag;
		public bool activeSelf = true;

		public GameObject(string name) {
			// The name is dropped; objects here have none, unlike in Unity.
			transform = new Transform { gameObject = this };
			all.Add(this);
		}

		// An inactive object is a prefab: no Awake.
		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			if (activeSelf)
				Engine.Call(component, "Awake");
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		/// <summary>
		/// Turning an object on here never runs the Awake its components missed, which Unity would.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;
		public static GameObject FindWithTag(string tag) => all.Find(o => o.activeSelf && o.tag == tag);
		/// <summary>
		/// A message no component handles passes silently; Unity's default logs an error for a
		/// missing receiver.
		/// </summary>
		public void SendMessage(string methodName) => components.ForEach(c => Engine.Call(c, methodName));
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => GameObject.all.Where(o => o.transform.parent == transform)
			.Select(o => o.transform.GetComponentInChildren<T>()).Prepend(GetComponent<T>()).FirstOrDefault(c => c != null);

		internal Component CopyTo(GameObject go) {
			var copy = (Component)MemberwiseClone();
			copy.gameObject = go;
			return copy;
		}
	}

	public class MonoBehaviour : Component {
		public bool enabled = true;
		internal bool started;
		public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public class Transform : Component {
		internal Transform parent;
		public Vector3 localPosition;
		public Quaternion rotation;

		// Set only where there is no parent.
		public Vector3 position {
			get => parent ? parent.position + parent.rotation * localPosition : localPosition;
			set => localPosition = value;
		}

		/// <summary>
		/// Only eulers.y counts; the x and z turns Unity would apply are dropped.
		/// </summary>
		public void Rotate(Vector3 eulers) => rotation = new(rotation.yaw + eulers.y);
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

		public void SetParent(Transform p) => parent = p;
	}

	public record struct Vector3(float x, float y, float z) {
		public static Vector3 zero => default;
		public static Vector3 up => new(0, 1, 0);
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator /(Vector3 a, float d) => a * (1 / d);
		public static Vector3 ClampMagnitude(Vector3 v, float maxLength) => v.magnitude > maxLength ? v / v.magnitude * maxLength : v;
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	// Turns about y only, as the game does: z towards x.
	public record struct Quaternion(float yaw) {
		public static Vector3 operator *(Quaternion q, Vector3 v) {
			var (sin, cos) = MathF.SinCos(q.yaw * MathF.PI / 180);
			return new(v.x * cos + v.z * sin, v.y, v.z * cos - v.x * sin);
		}
	}

	public record struct Color(float r, float g, float b) {
		public static Color green => new(0, 1, 0);
		public static Color red => new(1, 0, 0);
		public static Color blue => new(0, 0, 1);
		public override string ToString() => $"RGB({r}, {g}, {b})";
	}

	public static class Mathf {
		public static float Min(float a, float b) => MathF.Min(a, b);
		public static float Sqrt(float f) => MathF.Sqrt(f);
		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
		public static int FloorToInt(float f) => (int)MathF.Floor(f);
		public static int CeilToInt(float f) => (int)MathF.Ceiling(f);
	}

	public static class Random {
		public static int Range(int min, int maxExclusive) => System.Random.Shared.Next(min, maxExclusive);
	}

	public static class Time {
		public static float deltaTime, realtimeSinceStartup;
	}

	public record WaitForSecondsRealtime(float time) {
		internal readonly float until = Time.realtimeSinceStartup + time;
	}

	// Kept in memory only.
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new();
		public static int GetInt(string key, int defaultValue = 0) => ints.GetValueOrDefault(key, defaultValue);
		public static void SetInt(string key, int value) => ints[key] = value;
	}

	// There is no renderer: Debug draws nothing, Gizmos prints each shape.
	public static class Debug {
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Gizmos {
		public static Color color;
		public static void DrawWireSphere(Vector3 center, float radius) => Console.WriteLine($"Gizmos: wire sphere {color} at {center}, radius {radius}");
		public static void DrawRay(Vector3 from, Vector3 direction) => Console.WriteLine($"Gizmos: ray {color} from {from} along {direction}");
	}
}

namespace UnityEngine.UI { }
