// Stand-in for the engine's own part, which Unity would play: the host's build order, level loading, frames
// (Start, Update, coroutines, OnGUI), the input the host sets for one frame, and quitting. No Unity runs here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static Vector3 mousePosition;
		public static bool mouseDown, escapeDown;
		public static readonly List<Touch> touches = new List<Touch> ();
		public static readonly SortedDictionary<string, int> prefs = new SortedDictionary<string, int> ();
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static double ticks, levelTicks;
		internal static int? pendingLevel;
		static Action[] buildOrder;
		static readonly List<Tuple<MonoBehaviour, IEnumerator, double>> coroutines = new List<Tuple<MonoBehaviour, IEnumerator, double>> ();

		internal static double Now { get { return ticks / 30; } }

		// A new run: nothing saved, both clocks at 0, then scene 0.
		public static void Run (Action[] scenes) {
			buildOrder = scenes;
			prefs.Clear ();
			ticks = 0;
			Time.timeScale = 1;
			pendingLevel = null;
			Load (0);
		}

		public static List<GameObject> Active () { return objects.Where (g => g.activeInHierarchy).ToList (); }

		// The old scene's objects go, scene index is built and its first frame runs.
		public static void Load (int index) {
			if (index < 0 || index >= buildOrder.Length) {
				Console.WriteLine ("Error: level " + index + " is not in the build order");
				return;
			}
			objects.Clear ();
			coroutines.Clear ();
			Application.loadedLevel = index;
			levelTicks = ticks;
			buildOrder[index] ();
			Frame ();
		}

		public static void Frame () {
			for (List<MonoBehaviour> fresh; (fresh = Behaviours ().Where (b => !b.started).ToList ()).Count > 0; )
				foreach (MonoBehaviour b in fresh) {
					b.started = true;
					Call (b, "Start");
				}
			foreach (MonoBehaviour b in Behaviours ())
				Call (b, "Update");
			foreach (var c in coroutines.Where (c => c.Item3 <= Now + 1e-6 && c.Item1.gameObject.activeInHierarchy).ToList ()) {
				coroutines.Remove (c);
				Resume (c.Item1, c.Item2);
			}
			foreach (MonoBehaviour b in Behaviours ())
				Call (b, "OnGUI");
			mouseDown = escapeDown = false;
			touches.Clear ();
			ticks += Time.timeScale;
			if (pendingLevel != null) {
				int index = pendingLevel.Value;
				pendingLevel = null;
				Load (index);
			}
		}

		public static void Quit () {
			foreach (MonoBehaviour b in objects.SelectMany (g => g.GetComponents<MonoBehaviour> ()).ToList ())
				Call (b, "OnApplicationQuit");
		}

		internal static void Resume (MonoBehaviour owner, IEnumerator routine) {
			if (!routine.MoveNext ())
				return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			coroutines.Add (Tuple.Create (owner, routine, Now + (wait == null ? 0 : wait.seconds)));
		}

		// The scripts' messages are found by name, private ones too, as the engine does.
		internal static void Call (MonoBehaviour b, string method, object value = null) {
			MethodInfo m = b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke (b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : new[] { value }, null);
		}

		static List<MonoBehaviour> Behaviours () {
			return Active ().SelectMany (g => g.GetComponents<MonoBehaviour> ()).Where (b => b.enabled).ToList ();
		}
	}
}
