// Stand-in for the Unity engine, written from the scripts' calls, with Engine, a small frame
// loop that plays the engine's part for the start and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new();
		internal static List<(float due, Action act)> timers = new();
		internal static int loads;
		static float now;

		public static void Step(float seconds)
		{
			objects.RemoveAll(o => o.scene != loads);
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			var live = objects.Where(o => o.activeSelf).SelectMany(o => o.components).ToList();
			// Each behaviour runs Awake and then Start before the next one's Awake, while Unity
			// runs every Awake of a loaded scene before any Start.
			foreach (var b in live.OfType<MonoBehaviour>().Where(b => !b.started).ToList()) {
				b.started = true;
				Call(b, "Awake");
				Call(b, "Start");
			}
			live.OfType<MonoBehaviour>().ToList().ForEach(b => Call(b, "Update"));
			// Agents head straight for the destination at full speed, while Unity's NavMeshAgent
			// follows a path on the baked NavMesh and accelerates.
			foreach (var a in live.OfType<NavMeshAgent>().Where(a => !a.stopped && a.target != null))
				a.transform.position = Vector3.MoveTowards(a.transform.position, a.target.Value, a.speed * Time.deltaTime);
			for (int i; (i = timers.FindIndex(t => t.due <= now)) >= 0;) {
				var act = timers[i].act;
				timers.RemoveAt(i);
				act();
			}
		}

		public static void Collide(GameObject a, GameObject b) { Touch("OnCollisionEnter", a, b); }
		public static void Separate(GameObject a, GameObject b) { Touch("OnCollisionExit", a, b); }
		public static void Trigger(GameObject zone, Collider collider) { Send(zone, "OnTriggerEnter", collider); }

		static void Touch(string message, GameObject a, GameObject b)
		{
			Send(a, message, new Collision(b.transform));
			Send(b, message, new Collision(a.transform));
		}

		static void Send(GameObject o, string message, object arg)
		{
			foreach (var b in o.components.OfType<MonoBehaviour>().ToList())
				Call(b, message, arg);
		}

		internal static object Call(object b, string method, object arg = null)
		{
			var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m?.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
		}

		internal static void After(float seconds, Action act) { timers.Add((now + seconds, act)); }

		internal static void Run(IEnumerator routine)
		{
			// Only WaitForSeconds yields are handled here: a yield of null, which Unity resumes
			// next frame, fails the cast.
			if (routine.MoveNext())
				After(((WaitForSeconds)routine.Current).seconds, () => Run(routine));
		}

		internal static void Remove(GameObject o)
		{
			objects.Remove(o);
			o.transform.children.ForEach(c => Remove(c.gameObject));
		}
	}

	public class Object
	{
		public static void Destroy(GameObject obj, float t) { Engine.After(t, () => Engine.Remove(obj)); }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new();
		internal int scene = Engine.loads;

		public GameObject()
		{
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get; private set; } = true;
		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		/// <summary>
		/// Any tag is accepted here, while Unity throws for a tag not defined in its tag manager.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.Where(o => o.activeSelf && o.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		Transform parent;
		internal List<Transform> children = new();
		public Transform root { get { return parent == null ? this : parent.root; } }
		public Transform GetChild(int index) { return children[index]; }

		public void SetParent(Transform p)
		{
			// Unlike Unity's SetParent, the old parent keeps this child in its list, and a null
			// parent throws.
			parent = p;
			p.children.Add(this);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		public void Invoke(string methodName, float time) { Engine.After(time, () => Engine.Call(this, methodName)); }
		public void StartCoroutine(string methodName) { Engine.Run((IEnumerator)Engine.Call(this, methodName)); }
		public static void print(object message) { Console.WriteLine(message); }
	}

	public record WaitForSeconds(float seconds);

	public record struct Vector3(float x, float y, float z)
	{
		public static float Distance(Vector3 a, Vector3 b) { return new System.Numerics.Vector3(a.x - b.x, a.y - b.y, a.z - b.z).Length(); }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float f = maxDistanceDelta / Distance(current, target);
			return f < 1 ? new Vector3(current.x + (target.x - current.x) * f, current.y + (target.y - current.y) * f, current.z + (target.z - current.z) * f) : target;
		}
	}

	public class NavMeshAgent : Component
	{
		public float speed = 3.5f;
		internal Vector3? target;
		internal bool stopped;
		public Vector3 destination { get { return target ?? transform.position; } set { target = value; } }
		public void Stop() { stopped = true; }
		public void Resume() { stopped = false; }
	}

	public class Collider : Component { }
	public record Collision(Transform transform);
	public class Sprite { }

	public static class Time { public static float deltaTime, timeScale = 1; }

	public static class Debug { public static void Log(object message) { Console.WriteLine(message); } }

	public static class PlayerPrefs
	{
		static Dictionary<string, int> saved = new();
		public static int GetInt(string key) { return saved.GetValueOrDefault(key); }
		public static void SetInt(string key, int value) { saved[key] = value; }
		public static void DeleteAll() { saved.Clear(); }
	}

	public static class Screen { public static int sleepTimeout; }
	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class Application
	{
		/// <summary>
		/// OpenURL and Quit only print here, where Unity opens the URL and quits the player.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
		public static void Quit() { Console.WriteLine("Quit"); }
	}
}

namespace UnityEngine.UI
{
	public class Image : Component { public Sprite sprite; }
	public class Button : Component { public bool interactable; }
}

namespace UnityEngine.SceneManagement
{
	public record struct Scene(int buildIndex);

	// The old scene's objects stay until the next frame, as in the engine.
	public static class SceneManager
	{
		static int active;
		public static Scene GetActiveScene() { return new Scene(active); }

		public static void LoadScene(int sceneBuildIndex)
		{
			Engine.loads++;
			Engine.timers.Clear();
			active = sceneBuildIndex;
			Console.WriteLine("LoadScene " + sceneBuildIndex);
		}
	}
}
