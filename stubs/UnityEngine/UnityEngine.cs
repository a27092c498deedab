// Stand-in for the Unity engine, which can't run here: the members that the scripts in src/ call,
// kept plain. Player, at the bottom, is not Unity's API: it is the player loop that example/ drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class GameObject {
		public string name;
		internal List<Component> components = new List<Component> ();
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		// The object joins the loaded scene. A Transform type among the components, such as
		// RectTransform, is taken as its transform.
		public GameObject (string name, params Type[] components) {
			this.name = name;
			transform = (Transform)AddComponent (components.FirstOrDefault (typeof(Transform).IsAssignableFrom) ?? typeof(Transform));
			foreach (Type type in components.Where (type => type != transform.GetType ())) {
				AddComponent (type);
			}
			Player.objects.Add (this);
		}

		/// <summary>
		/// Only the flag is set, so no behaviour hears of the change; Unity also calls OnEnable or
		/// OnDisable on the object's behaviours.
		/// </summary>
		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof(T));
		}

		/// <summary>
		/// A behaviour added here gets no Awake call; Unity runs Awake on an added MonoBehaviour at
		/// once when its object is active.
		/// </summary>
		public Component AddComponent (Type type) {
			Component component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public static GameObject Find (string name) {
			return Player.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}

		/// <summary>
		/// A method that no component has is passed over silently; Unity's SendMessage logs an
		/// error when nothing receives it.
		/// </summary>
		public void SendMessage (string methodName, object value) {
			foreach (Component component in components.ToList ()) {
				component.GetType ().GetMethod (methodName, Player.methods)?.Invoke (component, new[] { value });
			}
		}
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		/// <summary>
		/// Nothing is returned; Unity's StartCoroutine returns a Coroutine handle.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) {
			Player.Resume (routine);
		}
	}

	public class Transform : Component {
		internal List<Transform> children = new List<Transform> ();
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent { get; private set; }

		public Transform GetChild (int index) {
			return children[index];
		}

		public void SetParent (Transform newParent) {
			parent?.children.Remove (this);
			parent = newParent;
			newParent?.children.Add (this);
		}

		public void Rotate (float xAngle, float yAngle, float zAngle) {
			rotation = rotation * Quaternion.Euler (xAngle, yAngle, zAngle);
		}
	}

	public class RectTransform : Transform {
		public Vector2 anchoredPosition;
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public override string ToString () {
			return FormattableString.Invariant ($"({x:F2}, {y:F2})");
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		// The direction turns through the share t of the angle between a and b while the length
		// is lerped. Where either is zero or they point opposite ways, it is a plain lerp.
		public static Vector3 Slerp (Vector3 a, Vector3 b, float t) {
			t = Mathf.Clamp01 (t);
			float lengthA = a.magnitude, lengthB = b.magnitude;
			Vector3 dirA = a * (1 / lengthA), dirB = b * (1 / lengthB);
			float dot = Math.Clamp (dirA.x * dirB.x + dirA.y * dirB.y + dirA.z * dirB.z, -1, 1);
			Vector3 across = dirB - dirA * dot;
			if (lengthA == 0 || lengthB == 0 || across.magnitude < 1e-6f) {
				return a + (b - a) * t;
			}
			double angle = Math.Acos (dot) * t;
			Vector3 dir = dirA * (float)Math.Cos (angle) + across * (float)(Math.Sin (angle) / across.magnitude);
			return dir * Mathf.Lerp (lengthA, lengthB, t);
		}

		public override string ToString () {
			return FormattableString.Invariant ($"({x:F2}, {y:F2}, {z:F2})");
		}
	}

	public struct Quaternion {
		public float x, y, z, w;
		public static readonly Quaternion identity = new Quaternion (0, 0, 0, 1);

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		// Degrees, turned about z first, then x, then y.
		public static Quaternion Euler (float x, float y, float z) {
			return axis (0, 1, 0, y) * axis (1, 0, 0, x) * axis (0, 0, 1, z);
		}

		static Quaternion axis (float x, float y, float z, float degrees) {
			double half = degrees * Math.PI / 360;
			float sin = (float)Math.Sin (half);
			return new Quaternion (x * sin, y * sin, z * sin, (float)Math.Cos (half));
		}

		// Along the shorter arc; close rotations are lerped, and the result is normalised.
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			t = Mathf.Clamp01 (t);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			float sign = dot < 0 ? -1 : 1;
			float weightA = 1 - t, weightB = t;
			if (dot * sign < 0.9995f) {
				double angle = Math.Acos (dot * sign);
				weightA = (float)(Math.Sin ((1 - t) * angle) / Math.Sin (angle));
				weightB = (float)(Math.Sin (t * angle) / Math.Sin (angle));
			}
			weightB *= sign;
			Quaternion q = new Quaternion (a.x * weightA + b.x * weightB, a.y * weightA + b.y * weightB,
				a.z * weightA + b.z * weightB, a.w * weightA + b.w * weightB);
			float length = (float)Math.Sqrt (q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion (q.x / length, q.y / length, q.z / length, q.w / length);
		}

		public override string ToString () {
			return FormattableString.Invariant ($"({x:F2}, {y:F2}, {z:F2}, {w:F2})");
		}
	}

	public static class Mathf {
		public static float Clamp01 (float value) {
			return Math.Clamp (value, 0, 1);
		}

		public static float Lerp (float a, float b, float t) {
			return a + (b - a) * Clamp01 (t);
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public enum KeyCode {
		None = 0,
		Escape = 27
	}

	public static class Input {
		internal static KeyCode down;

		public static bool GetKeyDown (KeyCode key) {
			return key == down;
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		internal static SortedDictionary<string, int> ints = new SortedDictionary<string, int> ();

		public static int GetInt (string key) {
			return ints.GetValueOrDefault (key);
		}

		public static void SetInt (string key, int value) {
			ints[key] = value;
		}

		public static void DeleteAll () {
			ints.Clear ();
		}
	}

	public class AudioClip {
		public string name;
	}

	// No sound device here: a clip played while the listener's volume is above 0 is reported.
	public class AudioSource : Component {
		public AudioClip clip;

		public void Play () {
			if (AudioListener.volume > 0) {
				Console.WriteLine ("AudioSource.Play " + clip.name);
			}
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	// The example plays the device, so isEditor is false. Quit and OpenURL are reported.
	public static class Application {
		public static bool isEditor { get { return false; } }

		public static void Quit () {
			Console.WriteLine ("Application.Quit");
			Player.quit = true;
		}

		public static void OpenURL (string url) {
			Console.WriteLine ("Application.OpenURL " + url);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	// Not Unity's API: the player loop. Frames of 1/60 s of game time; Awake when a scene is
	// loaded, Start before a behaviour's first Update, Update on active objects, coroutines
	// resumed when their WaitForSeconds is over, and a scene load at the end of the frame.
	internal static class Player {
		internal const BindingFlags methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static string pending;
		internal static bool quit;
		static List<KeyValuePair<float, IEnumerator>> waiting = new List<KeyValuePair<float, IEnumerator>> ();
		static int frames;

		internal static void Load (string scene) {
			objects.Clear ();
			waiting.Clear ();
			pending = null;
			scenes[scene] ();
			foreach (MonoBehaviour behaviour in active ()) {
				call (behaviour, "Awake");
			}
		}

		internal static void Frame (Action click, KeyCode key) {
			Time.deltaTime = 1 / 60f;
			Time.time = ++frames / 60f;
			Input.down = key;
			foreach (MonoBehaviour behaviour in active ().Where (b => !b.started)) {
				behaviour.started = true;
				call (behaviour, "Start");
			}
			click?.Invoke ();
			foreach (MonoBehaviour behaviour in active ().Where (b => b.started)) {
				call (behaviour, "Update");
			}
			foreach (KeyValuePair<float, IEnumerator> due in waiting.Where (w => w.Key <= Time.time).ToList ()) {
				waiting.Remove (due);
				Resume (due.Value);
			}
			Input.down = KeyCode.None;
			if (pending != null) {
				Load (pending);
			}
		}

		internal static void Resume (IEnumerator routine) {
			if (routine.MoveNext ()) {
				// A yield of null or any value other than WaitForSeconds is due at the current
				// Time.time. A coroutine started during Update therefore resumes later in that
				// same frame, where Unity waits for the next frame.
				float seconds = (routine.Current as WaitForSeconds)?.seconds ?? 0;
				waiting.Add (new KeyValuePair<float, IEnumerator> (Time.time + seconds, routine));
			}
		}

		internal static List<MonoBehaviour> active () {
			return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
		}

		static void call (MonoBehaviour behaviour, string method) {
			behaviour.GetType ().GetMethod (method, methods, null, Type.EmptyTypes, null)?.Invoke (behaviour, null);
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		// The scene is replaced at the end of the frame.
		public static void LoadScene (string sceneName) {
			Player.pending = sceneName;
		}
	}
}

namespace UnityEngine.UI {
	public class Toggle : Component {
		/// <summary>
		/// A plain field: setting it fires no change event, unlike Unity's Toggle.isOn, which
		/// invokes onValueChanged.
		/// </summary>
		public bool isOn;
	}
}
