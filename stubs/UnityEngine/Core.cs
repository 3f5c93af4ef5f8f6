// Stand-in for the Unity engine (a host program, not rebuilt): objects, components, the lifecycle of a
// loaded scene and the frame loop, with only what the scripts in src/ and the example host call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Carried out at the end of the frame; a component waiting for it gets no more messages.
		public static void Destroy(Object obj)
		{
			// Only a component is queued here, and a GameObject passed in stays. Unity destroys a
			// GameObject along with its components.
			if (obj is Component c) Engine.destroyed.Add(c);
		}

		/// <summary>
		/// Only a null reference is false here; in Unity a destroyed object also tests false.
		/// </summary>
		public static implicit operator bool(Object obj) => obj != null;
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() => gameObject.GetComponents<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class SerializeFieldAttribute : System.Attribute { }

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		class Timer { public float due, repeat; public string method; public IEnumerator routine; }

		readonly List<Timer> timers = new List<Timer>();
		bool awoken, enableSent, started;

		internal object Send(string message)
		{
			MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
			return m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		internal void Activate()
		{
			if (!awoken) { awoken = true; Send("Awake"); }
			if (enabled && !enableSent) { enableSent = true; Send("OnEnable"); }
		}

		internal void Deactivate()
		{
			if (enableSent) { enableSent = false; Send("OnDisable"); }
		}

		internal void Begin()
		{
			if (started) return;
			started = true;
			if (Send("Start") is IEnumerator routine) Step(Add(new Timer { routine = routine }));
		}

		Timer Add(Timer t) { timers.Add(t); return t; }

		void Step(Timer t)
		{
			if (!t.routine.MoveNext()) timers.Remove(t);
			else t.due = Time.realtimeSinceStartup + (t.routine.Current is WaitForSeconds w ? w.seconds : 0f);
		}

		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1f);

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Add(new Timer { due = Time.realtimeSinceStartup + time, repeat = repeatRate, method = methodName });
		}

		public void CancelInvoke() => timers.RemoveAll(t => t.routine == null);

		internal void RunTimers()
		{
			foreach (Timer t in timers.ToArray())
			{
				if (!timers.Contains(t) || t.due > Time.realtimeSinceStartup) continue;
				if (t.routine != null) { Step(t); continue; }
				if (t.repeat < 0f) timers.Remove(t);
				else t.due += t.repeat;
				Send(t.method);
			}
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }
		public GameObject gameObject => this;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		// Awake and OnEnable follow at the start of the next frame, so the host sets the fields first.
		public T AddComponent<T>() where T : Component, new()
		{
			// Unity, by contrast, sends Awake inside AddComponent when the object is active.
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			activeSelf = value;
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
			{
				// Only this object's components are told; children keep running, unlike Unity,
				// where they go inactive with their parent.
				if (value) b.Activate();
				else b.Deactivate();
			}
		}
	}

	public class Transform : Component
	{
		readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 position;
		public Vector3 eulerAngles;
		public Vector3 localScale = Vector3.one;

		/// <summary>
		/// Gives the world position whatever the parent, whereas Unity's localPosition is relative
		/// to the parent.
		/// </summary>
		public Vector3 localPosition { get => position; set => position = value; }
		public Quaternion rotation { get => new Quaternion { eulerAngles = eulerAngles }; set => eulerAngles = value.eulerAngles; }

		public Transform parent
		{
			get => parentTransform;
			set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
		}

		public Transform GetChild(int index) => children[index];

		// Turns the forward (z) axis towards the target; a target at the same point leaves the rotation.
		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			if (d.x == 0f && d.y == 0f && d.z == 0f) return;
			const float deg = 180f / System.MathF.PI;
			eulerAngles = new Vector3(-System.MathF.Atan2(d.y, System.MathF.Sqrt(d.x * d.x + d.z * d.z)) * deg, System.MathF.Atan2(d.x, d.z) * deg, 0f);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
	}

	// What Unity does each frame; the host calls Frame or Run where Unity would run its player loop.
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> destroyed = new List<Component>();
		internal static readonly List<GameObject> unloading = new List<GameObject>();

		public static void Run(float seconds)
		{
			for (int i = 0; i < (int)System.MathF.Round(seconds * 60f); i++) Frame(1f / 60f);
		}

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.realtimeSinceStartup += deltaTime;
			Each(b => { if (b.gameObject.activeSelf) b.Activate(); });
			Each(b => { if (b.gameObject.activeSelf && b.enabled) b.Begin(); });
			Each(b => { if (b.gameObject.activeSelf && b.enabled) b.Send("Update"); });
			Each(b => { if (b.gameObject.activeSelf && b.enabled) b.Send("OnGUI"); });
			Each(b => b.RunTimers());
			foreach (Component c in destroyed) c.gameObject.components.Remove(c);
			destroyed.Clear();
			foreach (GameObject go in unloading) { go.SetActive(false); objects.Remove(go); }
			unloading.Clear();
			Input.EndFrame();
		}

		static void Each(System.Action<MonoBehaviour> message)
		{
			foreach (GameObject go in objects.ToArray())
				foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
					if (!destroyed.Contains(b)) message(b);
		}
	}
}
