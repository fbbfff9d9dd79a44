// Stand-in for the Unity engine: the members the scripts call, and HOST members for the example and tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here, and its components are copied field by field
			// with no children. Unity's Instantiate accepts any Object and clones its whole
			// hierarchy.
			GameObject copy = (GameObject)original.MemberwiseClone();
			copy.name += "(Clone)";
			copy.components = copy.components.ConvertAll(c => (Component)c.MemberwiseClone());
			copy.components.ForEach(c => c.gameObject = copy);
			(copy.transform.position, copy.transform.rotation) = (position, rotation);
			Application.objects.Add(copy);
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag;
		public bool activeSelf = true;
		internal List<Component> components = new();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Application.objects.Add(this);
		}

		public Transform transform => GetComponent<Transform>();
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public void SetActive(bool value) => activeSelf = value;
		public static GameObject Find(string name) => Application.active.FirstOrDefault(o => o.name == name);

		public T AddComponent<T>() where T : Component, new()
		{
			// Awake waits for the next Frame here, whereas Unity calls Awake during AddComponent
			// on an active object.
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		public Vector3 position, localScale;
		public Quaternion rotation;
		public void Translate(Vector3 translation) => position = position + translation;
	}

	public class MonoBehaviour : Component
	{
		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

		public void InvokeRepeating(string methodName, float time, float repeatRate) => Application.calls.Add((this, methodName, Time.time + time, repeatRate));

		internal void Send(string message)
		{
			if (gameObject.activeSelf)
				GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
		}
	}

	public static class Application
	{
		// HOST: the build's scene list.
		public static readonly List<string> scenes = new();
		internal static readonly List<GameObject> objects = new();
		internal static readonly List<(MonoBehaviour target, string method, float due, float every)> calls = new();
		static readonly HashSet<MonoBehaviour> started = new();
		internal static IEnumerable<GameObject> active => objects.Where(o => o.activeSelf);

		public static int loadedLevel;
		public static string loadedLevelName => scenes[loadedLevel];

		public static void LoadLevel(string name) => Load(scenes.IndexOf(name));

		internal static void Load(int index)
		{
			objects.Clear();
			calls.Clear();
			started.Clear();
			loadedLevel = index;
			Debug.Log("Scene loaded: " + loadedLevelName);
		}

		// HOST
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> live = active.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			List<MonoBehaviour> fresh = live.Where(started.Add).ToList();
			fresh.ForEach(b => b.Send("Awake"));
			fresh.ForEach(b => b.Send("Start"));
			live.ForEach(b => b.Send("FixedUpdate"));
			live.ForEach(b => b.Send("Update"));
			foreach (var call in calls.Where(c => c.due <= Time.time).ToList())
			{
				if (!calls.Remove(call))
					continue;
				if (call.every > 0)
					calls.Add((call.target, call.method, call.due + call.every, call.every));
				call.target.Send(call.method);
			}
			Input.down.Clear();
			Input.up.Clear();
		}
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
		internal float magnitude => MathF.Sqrt(Dot(this, this));
		internal static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
		public static Vector3 operator -(Vector3 a) => a * -1;
		public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
	}

	// Only the direction it faces.
	public struct Quaternion
	{
		public Vector3 forward;
		public static Quaternion identity => LookRotation(new Vector3(0, 0, 1));
		public static Quaternion LookRotation(Vector3 forward) => new() { forward = forward };
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);
		public static Color cyan => new(0, 1, 1, 1);
	}

	public static class Mathf
	{
		public static float Sin(float f) => MathF.Sin(f);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
	}

	public enum KeyCode { LeftArrow, RightArrow }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> down = new(), up = new();
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetKeyUp(KeyCode key) => up.Contains(key);
		// HOST: only the next frame sees them.
		public static void Press(KeyCode key) => down.Add(key);
		public static void Release(KeyCode key) => up.Add(key);
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	// HOST
	public class SphereCollider : Component
	{
		public float radius = 0.5f;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo.transform = Application.active.SelectMany(o => o.components.OfType<SphereCollider>()).Select(collider =>
			{
				Vector3 toCentre = collider.transform.position - origin;
				float along = Vector3.Dot(toCentre, direction) / direction.magnitude;
				// Where the ray enters: NaN if it passes by.
				return (collider.transform, entry: toCentre.magnitude > collider.radius ? along - MathF.Sqrt(collider.radius * collider.radius - Vector3.Dot(toCentre, toCentre) + along * along) : -1);
			}).Where(hit => hit.entry >= 0).OrderBy(hit => hit.entry).FirstOrDefault().transform;
			return hitInfo.transform != null;
		}
	}

	public class SpriteRenderer : Component
	{
		public bool enabled = true;
		public Color color;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		/// <summary>
		/// Draws nothing here, while Unity shows the ray in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
	}

	public static class Resources
	{
		// A prefab is a file under Resources/ beside the program, and loads as an empty object off the scene.
		public static Object Load(string path)
		{
			GameObject prefab = new GameObject(path);
			Application.objects.Remove(prefab);
			return File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab")) ? prefab : null;
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new();
		public static void SetInt(string key, int value) => ints[key] = value;
		/// <summary>
		/// Values live only in this process's memory, where Unity's PlayerPrefs are saved to disk.
		/// A missing key gives 0 in both.
		/// </summary>
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
	}
}

namespace UnityEngine.UI
{
	public class Text
	{
		public string text;
	}

	public class Slider
	{
		public float value;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>
		/// Loads at once and returns nothing, where Unity's loads over later frames and returns an
		/// AsyncOperation.
		/// </summary>
		public static void LoadSceneAsync(int sceneBuildIndex) => Application.Load(sceneBuildIndex);
	}
}
