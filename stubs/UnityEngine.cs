// Stand-in for the Unity engine (namespaces UnityEngine, UnityEngine.UI, UnityEngine.SocialPlatforms).
// It is not Unity: it holds only the API that src/ and example/ call, and a plain frame loop (Engine)
// so that the scripts' own logic runs. Rendering, physics, audio and navigation are not rebuilt.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object obj) { return obj != null; }

		/// <summary>
		/// A destroyed object equals null, as in Unity.
		/// </summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return base.Equals(other); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Destroys the object and its children at once, calling OnDisable on their live behaviours.
		/// </summary>
		public static void Destroy(GameObject obj)
		{
			foreach (Transform child in obj.transform.children.ToArray())
			{
				Destroy(child.gameObject);
			}
			// No OnDestroy is called here, unlike Unity; only OnDisable runs before each component
			// is flagged.
			foreach (Component component in obj.components)
			{
				if (component is MonoBehaviour behaviour && behaviour.awoken && behaviour.enabled && obj.activeInHierarchy)
				{
					Engine.Call(behaviour, "OnDisable");
				}
				component.destroyed = true;
			}
			obj.destroyed = true;
			Engine.objects.Remove(obj);
		}

		public static void DontDestroyOnLoad(GameObject target) { target.kept = true; }

		public static T FindObjectOfType<T>() where T : Component
		{
			foreach (GameObject obj in Engine.objects)
			{
				T found = obj.activeInHierarchy ? obj.GetComponent<T>() : null;
				if (found != null) return found;
			}
			return null;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;
		/// <summary>
		/// Any string is accepted as a tag, whereas Unity throws for a tag that is not defined.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		/// <summary>
		/// The new object joins the loaded scene.
		/// </summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only a flag is set here. Unity runs OnEnable or OnDisable, and Awake on first
		/// activation, within the call. Here Awake and OnEnable wait for the next StartUp, and
		/// OnDisable never runs.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component
		{
			// Unity calls Awake and OnEnable at once when the object is active; here they wait for
			// the next StartUp.
			T component = (T)Activator.CreateInstance(typeof(T), true);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
			{
				if (component is T found && !component.destroyed) return found;
			}
			return default(T);
		}

		public T[] GetComponents<T>() { return components.FindAll(c => c is T).ConvertAll(c => (T)(object)c).ToArray(); }

		/// <summary>
		/// Only an object that is active in the hierarchy is found.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.Find(obj => obj.name == name && obj.activeInHierarchy);
		}

		/// <summary>
		/// Calls the method of that name, public or not, on each behaviour of the object: without an
		/// argument when it takes none, else with value.
		/// </summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (Component component in components.ToArray())
			{
				if (component is MonoBehaviour behaviour && Engine.Call(behaviour, methodName, value)) received = true;
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		/// <summary>
		/// position and localPosition are separate fields here, never derived from each other or
		/// from the parent, unlike Unity.
		/// </summary>
		public Vector3 position;
		public Vector3 localPosition;
		public Quaternion localRotation;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		/// <summary>
		/// Only a direct child with exactly this name is found; Unity also accepts slash-separated
		/// paths.
		/// </summary>
		public Transform Find(string name) { return children.Find(child => child.name == name); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		/// <summary>
		/// Enabling or disabling a started-up behaviour on an active object calls OnEnable or OnDisable.
		/// </summary>
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (this is MonoBehaviour behaviour && behaviour.awoken && gameObject.activeInHierarchy)
				{
					Engine.Call(behaviour, value ? "OnEnable" : "OnDisable");
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
		public void StopAllCoroutines() { Engine.routines.RemoveAll(r => ReferenceEquals(r.owner, this)); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.repeats.Add(new Engine.Repeat { owner = this, method = methodName, due = Engine.time + time, rate = repeatRate });
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	/// <summary>
	/// Only Escape exists in this stub, so every other key name fails to parse.
	/// </summary>
	public enum KeyCode { Escape }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum AndroidActivityIndicatorStyle { InversedLarge }

	/// <summary>
	/// Counts scaled time: it waits longer, or for ever, while Time.timeScale is below 1.
	/// </summary>
	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Engine.quit = true;
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory, lost when the process ends and cleared by Engine.Reset,
		/// whereas Unity saves them to disk.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out int value) ? value : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Input
	{
		public static bool GetKey(KeyCode key) { return Engine.held.Contains(key); }
	}

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator() { Debug.Log("Activity indicator shown"); }
	}

	public static class WWW
	{
		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop, since no clip ever ends here, unlike Unity.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class Animator : Behaviour
	{
		public void Play(string stateName) { Debug.Log(name + " animator plays " + stateName); }
		/// <summary>
		/// Both arguments are ignored, so no animator state changes.
		/// </summary>
		public void SetBool(string name, bool value) { }
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
	}

	public class Collider : Component { }
	public class Sprite : Object { }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
	}

	public struct Quaternion { }

	public static class Social
	{
		public static ISocialPlatform Active;
		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
	}

	/// <summary>
	/// The frame loop and the driver for the host and the tests; not Unity API.
	/// </summary>
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double resumeAt;
			public int resumeFrame;
		}

		internal class Repeat
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
			public float rate;
		}

		const float FrameTime = 0.02f;
		const double Slack = 0.0001;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<Repeat> repeats = new List<Repeat>();
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static double time;
		internal static int frame;
		internal static int? pendingLevel;
		internal static bool quit;

		/// <summary>
		/// Builds the scene of a build index into the loaded scene.
		/// </summary>
		public static Action<int> SceneBuilder;
		public static event Action OnReset;
		public static bool Quitting { get { return quit; } }
		public static IEnumerable<GameObject> Objects { get { return objects; } }

		/// <summary>
		/// Forgets every object, routine, preference and setting, for a new start.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject obj in objects)
			{
				obj.destroyed = true;
				obj.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear();
			routines.Clear();
			repeats.Clear();
			held.Clear();
			PlayerPrefs.DeleteAll();
			Time.timeScale = 1;
			AudioListener.pause = false;
			Application.loadedLevel = 0;
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Social.Active = null;
			time = 0;
			frame = 0;
			pendingLevel = null;
			quit = false;
			OnReset?.Invoke();
		}

		public static void HoldKey(KeyCode key) { held.Add(key); }

		public static void Run(double seconds)
		{
			for (int i = 0; i < Math.Round(seconds / FrameTime) && !quit; i++) Frame();
		}

		public static void Frame()
		{
			frame++;
			StartUp();
			foreach (MonoBehaviour behaviour in Live()) Call(behaviour, "Update");
			time += FrameTime * Time.timeScale;
			foreach (Repeat repeat in repeats.ToArray())
			{
				if (repeat.owner.destroyed) repeats.Remove(repeat);
				else if (time >= repeat.due - Slack && repeat.owner.gameObject.activeInHierarchy)
				{
					repeat.due += repeat.rate;
					Call(repeat.owner, repeat.method);
				}
			}
			foreach (Routine routine in routines.ToArray())
			{
				if (!routines.Contains(routine)) continue;
				if (routine.owner.destroyed || !routine.owner.gameObject.activeInHierarchy) routines.Remove(routine);
				else if (frame >= routine.resumeFrame && time >= routine.resumeAt - Slack && !Step(routine)) routines.Remove(routine);
			}
			foreach (MonoBehaviour behaviour in Live()) Call(behaviour, "LateUpdate");
			held.Clear();
			if (pendingLevel != null) Load(pendingLevel.Value);
		}

		static void Load(int level)
		{
			pendingLevel = null;
			foreach (GameObject obj in objects.ToArray())
			{
				if (!obj.destroyed && obj.transform.parent == null && !obj.kept) Object.Destroy(obj);
			}
			Application.loadedLevel = level;
			SceneBuilder?.Invoke(level);
			StartUp();
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject obj in objects.ToArray()) all.AddRange(obj.GetComponents<MonoBehaviour>());
			return all;
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (behaviour.started && behaviour.enabled && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy) yield return behaviour;
			}
		}

		/// <summary>
		/// Awake, then OnEnable, for each behaviour newly active in the hierarchy, again while these
		/// activate more; then Start once for each active, enabled one.
		/// </summary>
		static void StartUp()
		{
			bool more = true;
			while (more)
			{
				more = false;
				foreach (MonoBehaviour behaviour in Behaviours())
				{
					if (behaviour.awoken || behaviour.destroyed || !behaviour.gameObject.activeInHierarchy) continue;
					behaviour.awoken = more = true;
					Call(behaviour, "Awake");
					if (behaviour.enabled && !behaviour.destroyed) Call(behaviour, "OnEnable");
				}
			}
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (behaviour.awoken && !behaviour.started && behaviour.enabled && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy)
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
		}

		/// <summary>
		/// Calls a method of the behaviour by name, if it has one; one that returns IEnumerator runs
		/// as a coroutine. An exception is logged, as Unity does, and the frame goes on.
		/// </summary>
		internal static bool Call(MonoBehaviour behaviour, string name, object value = null)
		{
			MethodInfo method = behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return false;
			try
			{
				object result = method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
				if (result is IEnumerator routine) StartCoroutine(behaviour, routine);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
			catch (Exception e)
			{
				Debug.LogError(e.Message);
			}
			return true;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			if (Step(routine)) routines.Add(routine);
		}

		/// <summary>
		/// Runs the routine up to its next yield; false when it has ended.
		/// </summary>
		static bool Step(Routine routine)
		{
			try
			{
				if (!routine.body.MoveNext()) return false;
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				return false;
			}
			routine.resumeFrame = frame + 1;
			routine.resumeAt = time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
			return true;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent
		{
			readonly List<Action> listeners = new List<Action>();
			public void AddListener(Action call) { listeners.Add(call); }
			public void Invoke() { listeners.ForEach(call => call()); }
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
	}
}
