// The start: the host's part. It sets the platform and the screen, builds scene 0, then takes typed commands
// standing for the touch screen, the back key and what the physics engine would do.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Every Host starts a new run: Engine.Run empties the prefs, resets the clocks and timeScale,
/// builds scene 0 and runs its first frame at once. The screen size and the Android platform are
/// therefore set before it, so that first frame already sees them.
/// </summary>
public class Host {
	public Host (int width = 800, int height = 480) {
		Application.platform = RuntimePlatform.Android;
		Screen.width = width;
		Screen.height = height;
		Engine.Run (Scenes.BuildOrder);
	}

	// Takes one command line; false after `quit`.
	public bool Command (string line) {
		// Repeated spaces give no empty words, and a blank line gives no words at all, so it falls
		// to the usage text.
		string[] w = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		switch (w.Length == 0 ? "" : w[0]) {
		// The camera turns a screen point into a ray at the same x and y, so the tap lands on the
		// collider centred on the named object. mouseDown lasts only this frame, because Frame
		// clears it.
		case "tap":
			Engine.mousePosition = Named (w[1]).transform.position;
			Engine.mouseDown = true;
			Engine.Frame ();
			break;
		case "touch":
			Engine.touches.Add (new Touch { phase = w[1] == "began" ? TouchPhase.Began : TouchPhase.Ended, position = new Vector2 (Number (w[2]), Number (w[3])), fingerId = w.Length > 4 ? (int)Number (w[4]) : 0 });
			Engine.Frame ();
			break;
		case "key":
			Engine.escapeDown = w[1] == "escape";
			Engine.Frame ();
			break;
		// Frames run at 30 a second, rounded, so wait 0.5 runs 15 frames. Frames still run while
		// timeScale is 0, but the game clocks stand still.
		case "wait":
			for (int i = (int)Math.Round (Number (w[1]) * 30); i > 0; i--)
				Engine.Frame ();
			break;
		case "load":
			Engine.Load (int.Parse (w[1]));
			break;
		// No frame runs here, so scripts see the new place on the next frame command.
		case "move":
			Named (w[1]).transform.position = new Vector3 (Number (w[2]), Number (w[3]), Number (w[4]));
			break;
		case "spin":
			Named (w[1]).GetComponent<WheelCollider> ().rpm = Number (w[2]);
			break;
		case "send":
			Named (w[1]).SendMessage (w[2], w.Length > 3 ? (object)int.Parse (w[3]) : null);
			Engine.Frame ();
			break;
		case "show":
			Show ();
			break;
		case "quit":
			Engine.Quit ();
			return false;
		default:
			Console.WriteLine ("Commands: tap NAME, touch began|ended X Y [FINGER], key escape, wait SECONDS, load N, move NAME X Y Z, spin NAME RPM, send NAME METHOD [N], show, quit");
			break;
		}
		return true;
	}

	static float Number (string s) { return float.Parse (s, CultureInfo.InvariantCulture); }

	/// <summary>
	/// Only active objects are found, so a button inside a hidden dialog cannot be named. Main
	/// prints the exception.
	/// </summary>
	static GameObject Named (string name) {
		GameObject g = GameObject.Find (name);
		if (g == null)
			throw new ArgumentException ("no active object " + name);
		return g;
	}

	static void Show () {
		Console.WriteLine ("scene " + Application.loadedLevel + ", timeScale " + Time.timeScale + ", SteeringEular " + RotateArrow.SteeringEular);
		Console.WriteLine ("prefs: " + string.Join (", ", Engine.prefs.Select (p => p.Key + "=" + p.Value)));
		foreach (GameObject g in Engine.Active ()) {
			Transform t = g.transform;
			string line = g.name + " at " + t.position + " scale " + t.localScale + " angles " + t.localEulerAngles;
			TextMesh text = g.GetComponent<TextMesh> ();
			SpriteRenderer sprite = g.GetComponent<SpriteRenderer> ();
			Rigidbody body = g.GetComponent<Rigidbody> ();
			WheelCollider wheel = g.GetComponent<WheelCollider> ();
			if (text != null)
				line += " text \"" + text.text + "\"";
			if (sprite != null && sprite.sprite != null)
				line += " sprite " + sprite.sprite.name;
			if (body != null)
				line += " isKinematic " + body.isKinematic;
			if (wheel != null)
				line += " rpm " + wheel.rpm + " brakeTorque " + wheel.brakeTorque;
			foreach (Behaviour b in g.GetComponents<Behaviour> ().Where (b => !b.enabled))
				line += " " + b.GetType ().Name + " disabled";
			Console.WriteLine (line);
		}
	}

	public static void Main (string[] args) {
		Host host = args.Length == 2 ? new Host (int.Parse (args[0]), int.Parse (args[1])) : new Host ();
		for (string line; (line = Console.ReadLine ()) != null; ) {
			try {
				if (!host.Command (line))
					break;
			} catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException) {
				Console.WriteLine ("Error: " + e.Message);
			}
		}
	}
}
