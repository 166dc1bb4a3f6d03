// Stand-in for the Unity engine: what the game, its start and tests call; Engine.Frame runs a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal static List<GameObject> m_Objects = new ();
		static List<(double, Action)> m_Timers = new ();
		static double mf_Now;
		internal static KeyCode m_Key;

		public static void Frame (float deltaTime, KeyCode pressedKey = KeyCode.None) {
			Time.deltaTime = deltaTime;
			mf_Now += deltaTime;
			m_Key = pressedKey;
			m_Objects.RemoveAll (g => !g);
			List<Component> _live = m_Objects.Where (g => g.activeSelf).SelectMany (g => g.m_Components).Where (c => c.enabled).ToList ();
			foreach (Component c in _live.Where (c => !c.mb_Started)) {
				c.mb_Started = true;
				Call (c, "Start");
			}
			foreach (Component c in _live.Where (c => c && c.enabled))
				Call (c, "Update");
			List<(double, Action)> _due = m_Timers.FindAll (t => t.Item1 <= mf_Now);
			m_Timers.RemoveAll (_due.Contains);
			_due.ForEach (t => t.Item2 ());
			m_Key = KeyCode.None;
		}

		public static void Clear () {
			m_Objects.Clear ();
			m_Timers.Clear ();
		}

		internal static void After (float delay, Action action) => m_Timers.Add ((mf_Now + delay, action));
		/// <summary>
		/// Only non-public instance methods are found, so a public Awake, Start or Update is never
		/// called, unlike Unity, which calls them whatever their access.
		/// </summary>
		internal static void Call (Component c, string method) =>
			c.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke (c, null);
	}

	public class Object {
		internal bool mb_Destroyed;
		// A component counts as destroyed with its object.
		public static implicit operator bool (Object o) => o != null && !o.mb_Destroyed && !(o is Component c && c.gameObject.mb_Destroyed);

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			// Only GameObjects can be cloned, and components are copied field by field with their
			// references unchanged, while Unity clones any object and remaps references inside the
			// copy.
			GameObject _source = (GameObject) (Object) original, _clone = new ();
			_clone.activeSelf = _source.activeSelf;
			_clone.transform.position = position;
			_clone.transform.rotation = rotation;
			_clone.transform.localScale = _source.transform.localScale;
			foreach (Component c in _source.m_Components)
				_clone.Attach ((Component) c.MemberwiseClone ());
			return (T) (Object) _clone;
		}

		public static void Destroy (Object o, float delay) => Engine.After (delay, () => o.mb_Destroyed = true);
	}

	public class Component : Object {
		internal bool mb_Awake, mb_Started;
		public bool enabled = true;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class MonoBehaviour : Component {
		public void InvokeRepeating (string methodName, float time, float repeatRate) => Engine.After (time, () => {
			if (this) {
				Engine.Call (this, methodName);
				InvokeRepeating (methodName, repeatRate, repeatRate);
			}
		});

		public void StartCoroutine (IEnumerator routine) {
			if (this && routine.MoveNext ())
				Engine.After ((routine.Current as WaitForSeconds)?.mf_Seconds ?? 0, () => StartCoroutine (routine));
		}
	}

	public class GameObject : Object {
		internal List<Component> m_Components = new ();
		public Transform transform { get; }
		public bool activeSelf { get; internal set; } = true;

		public GameObject () {
			transform = new () { gameObject = this };
			Engine.m_Objects.Add (this);
		}

		public void SetActive (bool value) {
			activeSelf = value;
			Wake ();
		}

		public T GetComponent<T> () => m_Components.OfType<T> ().FirstOrDefault ();
		public T AddComponent<T> () where T : Component, new () => (T) Attach (new T ());

		internal Component Attach (Component c) {
			c.gameObject = this;
			c.mb_Awake = c.mb_Started = false;
			m_Components.Add (c);
			Wake ();
			return c;
		}

		void Wake () {
			foreach (Component c in m_Components.Where (c => activeSelf && !c.mb_Awake).ToList ()) {
				c.mb_Awake = true;
				Engine.Call (c, "Awake");
			}
		}
	}

	public class Transform : Component {
		public Vector3 position, localScale = new (1, 1, 1);
		public Quaternion rotation;
		/// <summary>
		/// Sets only the yaw toward the target, while Unity's LookAt also pitches toward it.
		/// </summary>
		public void LookAt (Vector3 target) => rotation.eulerAngles.y = MathF.Atan2 (target.x - position.x, target.z - position.z) * 180 / MathF.PI;
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
		public static Vector3 zero;
		public static Vector3 operator + (Vector3 a, Vector3 b) => new (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator * (Vector3 a, float d) => new (a.x * d, a.y * d, a.z * d);
		public static float Distance (Vector3 a, Vector3 b) => MathF.Sqrt (MathF.Pow (a.x - b.x, 2) + MathF.Pow (a.y - b.y, 2) + MathF.Pow (a.z - b.z, 2));
		public override string ToString () => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion identity;
	}

	public class Camera : Component {
		public static Camera main;
	}

	public class Collider : Component { }

	public class ParticleSystem : Component {
		public bool isPlaying { get; private set; }
		public void Play () => isPlaying = true;
		public void Stop () => isPlaying = false;
	}

	public class AudioSource : ParticleSystem { }

	public static class AudioListener {
		public static float volume = 1;
	}

	public class Animator : Component {
		public float speed = 1;
		/// <summary>
		/// The body is empty here, while Unity stores the parameter on the animator.
		/// </summary>
		public void SetInteger (string name, int value) { }
	}

	public static class Resources {
		public static Dictionary<string, Object> Prefabs = new ();
		public static Object Load (string path) => Prefabs.GetValueOrDefault (path);
	}

	public static class Debug {
		public static void Log (object message) => Console.WriteLine (message);
	}

	public enum KeyCode { None, T, H }

	public static class Input {
		public static bool GetKeyDown (KeyCode key) => key == Engine.m_Key;
	}

	public static class Random {
		static System.Random m_Random = new ();
		static float Next => m_Random.NextSingle () * 2 - 1;
		public static Vector3 insideUnitSphere => new Vector3 (Next, Next, Next) is var v && Vector3.Distance (v, Vector3.zero) <= 1 ? v : insideUnitSphere;
	}

	public static class Time {
		public static float deltaTime;
	}

	public class WaitForSeconds {
		internal float mf_Seconds;
		public WaitForSeconds (float seconds) => mf_Seconds = seconds;
	}

	public class HeaderAttribute : Attribute {
		public HeaderAttribute (string header) { }
	}
}

namespace UnityEngine.AI {
	public class NavMeshAgent : Component {
		Vector3? m_Destination;
		public float speed;
		public float remainingDistance => m_Destination is Vector3 d ? Vector3.Distance (transform.position, d) : 0;
		public void SetDestination (Vector3 target) => m_Destination = target;
		public void Stop () => m_Destination = null;

		/// <summary>
		/// Moves in a straight line at speed toward the destination, with no mesh, path or
		/// acceleration as in Unity.
		/// </summary>
		void Update () {
			if (m_Destination is Vector3 d) {
				float _part = Math.Min (1, speed * Time.deltaTime / Math.Max (remainingDistance, 1e-6f));
				transform.position = transform.position * (1 - _part) + d * _part;
			}
		}
	}

	public struct NavMeshHit {
		public Vector3 position;
	}

	public static class NavMesh {
		public static bool SamplePosition (Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask) {
			// Always succeeds and drops the point to y = 0, ignoring maxDistance and areaMask;
			// Unity returns false when no mesh lies within range.
			hit = new () { position = new (sourcePosition.x, 0, sourcePosition.z) };
			return true;
		}
	}
}

namespace UnityEngine.UI {
	public class Image : Component {
		public float fillAmount = 1;
	}

	public class Text : Component {
		public string text;
	}
}

namespace UnityEngine.Advertisements { }
