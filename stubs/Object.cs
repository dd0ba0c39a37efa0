// Stand-in for the Unity engine, not Unity itself: objects, components and the frame loop,
// with only the members that the scripts, the start and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		/// <summary>
		/// Only this bool test treats a destroyed object as gone; == null stays false for it,
		/// unlike Unity, whose == also reports destroyed objects as null.
		/// </summary>
		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		// The frame loop takes the object out of the scene once that much game time has passed.
		public static void Destroy(Object obj, float t = 0) => Engine.destroys.Add((obj, Time.time + t));

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject from = (GameObject)original;
			GameObject copy = new GameObject(from.name + "(Clone)") { tag = from.tag, activeSelf = from.activeSelf };
			copy.components.Clear();
			foreach (Component c in from.components)
			{
				Component k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				copy.components.Add(k);
				if (k is MonoBehaviour b)
				{
					b.started = false;
					Engine.Call(b, "Awake");
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static Object FindObjectOfType(Type type) =>
			Engine.Active().SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		/// <summary>
		/// Only the flag changes here; Unity also calls OnEnable or OnDisable.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			if (c is MonoBehaviour b)
				Engine.Call(b, "Awake");
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		// Calls the named method, public or private, on each script of this object.
		public void SendMessage(string methodName, object value = null)
		{
			// An object whose scripts lack the method gets no error here, unlike Unity, whose
			// default requires a receiver.
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
				Engine.Call(b, methodName, value);
		}

		public static GameObject Find(string name) => Engine.Active().FirstOrDefault(o => o.name == name);
		public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Active().Where(o => o.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag => gameObject.tag;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() => gameObject.GetComponents<T>();
		public Camera camera => GetComponent<Camera>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Animation animation => GetComponent<Animation>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Runs the named coroutine to its first yield; the frame loop resumes it.
		public void StartCoroutine(string methodName, object value = null)
		{
			Engine.Step(new Engine.Routine { owner = this, steps = (IEnumerator)Engine.Call(this, methodName, value) });
		}

		public static void print(object message) => Debug.Log(message);
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	// The part of the engine that the host drives: the scene's objects and one frame at a time.
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static List<(Object obj, float at)> destroys = new List<(Object, float)>();
		static List<Routine> routines = new List<Routine>();
		internal static int? levelToLoad;
		// Builds scene n; set by the host.
		public static Action<int> buildScene;

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float at;
		}

		internal static List<GameObject> Active() => objects.Where(o => o.activeSelf).ToList();

		public static void Load(int level)
		{
			objects.Clear();
			destroys.Clear();
			routines.Clear();
			Application.loadedLevel = level;
			buildScene?.Invoke(level);
		}

		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> scripts = Active().SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in scripts)
				if (Live(b) && !b.started)
				{
					b.started = true;
					Call(b, "Start");
				}
			foreach (MonoBehaviour b in scripts)
				if (Live(b) && b.started)
					Call(b, "Update");
			foreach (Routine r in routines.ToList())
				if (Time.time >= r.at)
				{
					routines.Remove(r);
					if (Live(r.owner.gameObject))
						Step(r);
				}
			foreach (var d in destroys.Where(d => Time.time >= d.at).ToList())
			{
				destroys.Remove(d);
				// Only GameObjects can be destroyed here; a component fails this cast, while Unity
				// removes just that component.
				GameObject o = (GameObject)d.obj;
				objects.Remove(o);
				o.destroyed = true;
				o.components.ForEach(c => c.destroyed = true);
			}
			Input.Clear();
			if (levelToLoad is int n)
			{
				levelToLoad = null;
				Load(n);
			}
		}

		static bool Live(MonoBehaviour b) => b.enabled && Live(b.gameObject);
		static bool Live(GameObject o) => o.activeSelf && objects.Contains(o);

		internal static void Step(Routine r)
		{
			if (!r.steps.MoveNext())
				return;
			// A routine yielding null or started in Start or Update is resumed again later in the
			// same frame, unlike Unity, which waits for the next frame.
			r.at = Time.time + ((r.steps.Current as WaitForSeconds)?.seconds ?? 0);
			routines.Add(r);
		}

		internal static object Call(MonoBehaviour b, string methodName, object value = null)
		{
			MethodInfo m = b.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return null;
			object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
			// A script's exception escapes Frame and stops the run, unlike Unity, which logs it
			// and goes on.
			return m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
