// Stand-in for the Unity engine: objects, components, their lifecycle and the frame loop.
// Only what the scripts and the example call; World is the stand-in's own, for the host and tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other) { return this == other as Object; }

		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj, float t = 0f)
		{
			// Only a GameObject passes the cast here, so a Component cannot be destroyed alone,
			// whereas Unity's Destroy removes just that component.
			World.After(t, null, () => World.Destroy(World.Subtree((GameObject)obj).ToList()));
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			(obj as GameObject ?? ((Component)obj).gameObject).keep = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return World.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, running, started;

		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time)
		{
			World.After(time, this, () => Send(methodName));
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			// No check for an inactive object here; Unity refuses to start a coroutine there and
			// logs an error.
			Coroutine coroutine = new Coroutine { owner = this, routine = routine };
			World.coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}

		// Calls a message method such as Awake or Update, public or not; an exception is logged, as in Unity.
		internal void Send(string message)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try { method?.Invoke(this, null); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
		}

		// Awake the first time the object is active in the hierarchy, then OnEnable; OnDisable when it stops.
		internal void Sync()
		{
			if (gameObject.activeInHierarchy && !awoken)
			{
				awoken = true;
				Send("Awake");
			}
			bool run = enabled && gameObject.activeInHierarchy;
			if (run && !running)
			{
				running = true;
				Send("OnEnable");
			}
			else if (!run && running)
			{
				running = false;
				World.coroutines.RemoveAll(c => ReferenceEquals(c.owner, this));
				Send("OnDisable");
			}
		}
	}

	public sealed class GameObject : Object
	{
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool keep, dying;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			World.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !dying && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
			World.Sync(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			World.Sync(this);
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		public static GameObject Find(string name)
		{
			return World.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Transform : Component
	{
		/// <summary>
		/// A plain field: moving a parent does not move its children, unlike Unity's world
		/// position.
		/// </summary>
		public Vector3 position;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent { get; private set; }

		public Transform root { get { return parent == null ? this : parent.root; } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		public void SetParent(Transform newParent)
		{
			parent?.children.Remove(this);
			parent = newParent;
			parent?.children.Add(this);
			World.Sync(gameObject);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A wait in real time, which goes on while timeScale is 0.</summary>
	public class WaitForSecondsRealtime : WaitForSeconds
	{
		public WaitForSecondsRealtime(float seconds) : base(seconds) { }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
		internal bool realtime;

		internal void Step()
		{
			bool more = false;
			try { more = routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); }
			if (!more)
			{
				World.coroutines.Remove(this);
				return;
			}
			// Any other yielded value, a Coroutine included, sets no wait here; Unity waits for a
			// yielded coroutine to end.
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			realtime = wait is WaitForSecondsRealtime;
			resumeAt = (realtime ? Time.unscaledTime : Time.time) + (wait == null ? 0f : wait.seconds);
		}
	}

	/// <summary>
	/// The stand-in's frame loop: the host runs frames of game time, and tests reset the whole world.
	/// </summary>
	public static class World
	{
		public const float frameTime = 0.02f;
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<float, Action>> timers = new List<KeyValuePair<float, Action>>();
		internal static string sceneToLoad;

		public static void Run(float seconds)
		{
			for (int i = Math.Max(1, (int)Math.Round(seconds / frameTime)); i > 0; i--)
				Frame();
		}

		public static void Frame()
		{
			if (sceneToLoad != null)
				LoadScene();
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.unscaledTime += frameTime;
			List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour b in behaviours)
				if (b.running && !b.started)
				{
					b.started = true;
					b.Send("Start");
				}
			foreach (MonoBehaviour b in behaviours)
				if (b.running && b.started)
					b.Send("Update");
			foreach (Coroutine c in coroutines.ToList())
				if (coroutines.Contains(c) && (c.realtime ? Time.unscaledTime : Time.time) >= c.resumeAt)
					c.Step();
			foreach (KeyValuePair<float, Action> timer in timers.ToList())
				if (Time.time >= timer.Key)
				{
					timers.Remove(timer);
					timer.Value();
				}
		}

		public static void Reset()
		{
			sceneToLoad = null;
			Destroy(objects.ToList());
			coroutines.Clear();
			timers.Clear();
			Time.time = Time.deltaTime = Time.unscaledTime = 0f;
			Time.timeScale = 1f;
			Application.loadedLevelName = null;
		}

		internal static void After(float seconds, Object owner, Action action)
		{
			timers.Add(new KeyValuePair<float, Action>(Time.time + seconds, () => { if ((object)owner == null || !owner.destroyed) action(); }));
		}

		internal static IEnumerable<GameObject> Subtree(GameObject root)
		{
			return new[] { root }.Concat(root.transform.children.SelectMany(child => Subtree(child.gameObject)));
		}

		internal static void Sync(GameObject root)
		{
			foreach (MonoBehaviour b in Subtree(root).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
				b.Sync();
		}

		// OnDisable runs while the objects are still alive; then they are gone and compare equal to null.
		internal static void Destroy(List<GameObject> doomed)
		{
			doomed.ForEach(o => o.dying = true);
			foreach (MonoBehaviour b in doomed.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
				b.Sync();
			foreach (GameObject o in doomed)
			{
				// No OnDestroy message is sent here, unlike Unity, which calls it on each
				// destroyed script.
				o.destroyed = true;
				o.components.ForEach(c => c.destroyed = true);
				o.transform.parent?.children.Remove(o.transform);
				objects.Remove(o);
			}
		}

		static void LoadScene()
		{
			string scene = sceneToLoad;
			sceneToLoad = null;
			Destroy(objects.Where(o => !o.transform.root.gameObject.keep).ToList());
			Application.loadedLevelName = scene;
			SceneManager.builders[scene]();
		}
	}
}
