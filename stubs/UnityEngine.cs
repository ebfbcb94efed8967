// Stand-in for the UnityEngine API: no Unity runs here. It holds only the members that src/ and example/ call;
// Engine.cs beside it plays the engine's own part. Sound, drawing and Java do nothing but what is said below.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;

		public static implicit operator bool (Object o) { return o != null; }

		// The array is made with the asked type, so the scripts may cast it to Rotation[] and the like.
		public static Object[] FindObjectsOfType (Type type) {
			Component[] found = Engine.Active ().SelectMany (g => g.components).Where (type.IsInstanceOfType).ToArray ();
			Object[] result = (Object[])Array.CreateInstance (type, found.Length);
			Array.Copy (found, result, found.Length);
			return result;
		}

		public static Object FindObjectOfType (Type type) { return FindObjectsOfType (type).FirstOrDefault (); }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		// A child of an inactive object counts as inactive.
		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) { activeSelf = value; }
		public T AddComponent<T> () where T : Component, new() { T c = new T (); c.gameObject = this; components.Add (c); return c; }
		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }
		public T[] GetComponents<T> () where T : Component { return components.OfType<T> ().ToArray (); }
		public static GameObject Find (string name) { return Engine.Active ().FirstOrDefault (g => g.name == name); }
		public static GameObject FindGameObjectWithTag (string tag) { return Engine.Active ().FirstOrDefault (g => g.tag == tag); }

		public void SendMessage (string methodName, object value = null) {
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour> ())
				Engine.Call (b, methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
		public T[] GetComponents<T> () where T : Component { return gameObject.GetComponents<T> (); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		// Runs the routine to its first yield at once; Engine resumes it when its wait is over.
		public void StartCoroutine (System.Collections.IEnumerator routine) { Engine.Resume (this, routine); }
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Vector3 localEulerAngles;
		public Transform parent;

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Vector3 lossyScale {
			get {
				Vector3 p = parent == null ? new Vector3 (1, 1, 1) : parent.lossyScale;
				return new Vector3 (p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
			}
		}
	}

	// Orthographic, one world unit to a screen pixel, origin at the screen's bottom left.
	public class Camera : Behaviour {
		public static Camera main {
			get { return FindObjectsOfType (typeof (Camera)).Cast<Camera> ().FirstOrDefault (c => c.gameObject.tag == "MainCamera"); }
		}

		public Ray ScreenPointToRay (Vector3 p) { return new Ray { origin = new Vector3 (p.x, p.y, 0), direction = new Vector3 (0, 0, 1) }; }
		public Vector3 WorldToScreenPoint (Vector3 v) { return v; }
	}

	// A box of size centred on its object.
	public class Collider : Component {
		public Vector3 size = new Vector3 (1, 1, 1);
	}

	public struct Ray { public Vector3 origin, direction; }
	public struct RaycastHit { public Collider collider; }

	public static class Physics {
		// The active collider nearest the camera (lowest z) whose box holds the ray's x and y.
		public static bool Raycast (Ray ray, out RaycastHit hit) {
			hit.collider = Object.FindObjectsOfType (typeof (Collider)).Cast<Collider> ().Where (c => Math.Abs (c.transform.position.x - ray.origin.x) <= c.size.x / 2
				&& Math.Abs (c.transform.position.y - ray.origin.y) <= c.size.y / 2).OrderBy (c => c.transform.position.z).FirstOrDefault ();
			return hit.collider != null;
		}
	}

	public static class Input {
		public static Vector3 mousePosition { get { return Engine.mousePosition; } }
		public static int touchCount { get { return Engine.touches.Count; } }
		public static bool GetMouseButtonDown (int button) { return button == 0 && Engine.mouseDown; }
		public static bool GetKeyDown (KeyCode key) { return key == KeyCode.Escape && Engine.escapeDown; }
		public static Touch GetTouch (int index) { return Engine.touches[index]; }
	}

	public struct Touch { public Vector2 position; public TouchPhase phase; public int fingerId; }
	public enum TouchPhase { Began, Ended }
	public enum KeyCode { Escape }

	public static class Screen {
		public static int width = 800, height = 480;
		public static ScreenOrientation orientation;
	}

	public enum ScreenOrientation { Landscape }

	// Both clocks count the frames that Engine runs, 1/30 s each, times timeScale.
	public static class Time {
		public static float timeScale = 1;
		public static float time { get { return (float)Engine.Now; } }
		public static float timeSinceLevelLoad { get { return (float)((Engine.ticks - Engine.levelTicks) / 30); } }
	}

	public enum RuntimePlatform { WindowsEditor, Android }

	public static class Application {
		public static RuntimePlatform platform;
		public static int loadedLevel { get; internal set; }

		// Taken at the end of the frame.
		public static void LoadLevel (int index) { Engine.pendingLevel = index; }
		public static void OpenURL (string url) { Console.WriteLine ("OpenURL: " + url); }
	}

	// Held in memory for one run.
	public static class PlayerPrefs {
		public static int GetInt (string key) { int v; return Engine.prefs.TryGetValue (key, out v) ? v : 0; }
		public static void SetInt (string key, int value) { Engine.prefs[key] = value; }
		public static void Save () { }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public override string ToString () { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	// GUI rects measure y from the top.
	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains (Vector3 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	}

	public struct Color {
		public static readonly Color white = new Color ();
	}

	// Placeholders: nothing is drawn or sounded.
	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class Renderer : Component { }
	public class SpriteRenderer : Renderer { public Sprite sprite; }
	public class TextMesh : Component { public string text; public Color color; }
	public class AudioListener : Behaviour { }
	public class AudioSource : Behaviour { public void PlayOneShot (AudioClip clip) { } }

	public class Texture2D : Object {
		public int width, height;
		public Texture2D (int width, int height) { this.width = width; this.height = height; }
	}

	public static class GUI {
		public static void DrawTexture (Rect position, Texture2D image) { }
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	// No physics runs: the host moves objects and sets a wheel's rpm as the physics engine would.
	public class Rigidbody : Component { public bool isKinematic; }
	public class WheelCollider : Component { public float rpm, brakeTorque; }

	// No Java here: Call prints the class, the method and its arguments.
	public class AndroidJavaObject {
		protected readonly string className;
		public AndroidJavaObject (string className) { this.className = className; }
		public void Call (string methodName, params object[] args) { Console.WriteLine (className + "." + methodName + "(" + string.Join (", ", args) + ")"); }
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base (className) { }
		public T CallStatic<T> (string methodName, params object[] args) where T : AndroidJavaObject { return (T)new AndroidJavaObject (className); }
	}
}
