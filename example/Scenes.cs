// The scenes in build order, as the scripts count them: 0 main menu, 1 level selection, 2 to 21 levels 1 to 20
// (one layout), 22 vehicle selection. Each holds just the objects and fields that its scripts look up or are wired
// to, at screen points of an 800 x 480 layout. Sprites, textures and clips are blank placeholders.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each scene is a method that only creates objects. A GameObject adds itself to Engine's list as
/// it is built, and Engine.Load empties that list before calling the method for the asked index.
/// </summary>
public static class Scenes {
	/// <summary>
	/// There are 23 entries: 0, 1 and 22 have their own builders, and 2 to 21 all share Level. The
	/// cast gives the conditional a delegate type, which bare method groups lack.
	/// </summary>
	public static readonly Action[] BuildOrder = Enumerable.Range (0, 23)
		.Select (n => n == 0 ? MainMenu : n == 1 ? LevelSelection : n == 22 ? (Action)VehicleSelection : Level).ToArray ();

	/// <summary>
	/// The position is set before the parent, so it is kept as the offset from the parent: the
	/// beacon at (0, 2) under the truck sits at the truck's position plus (0, 2). Dialogs sit at
	/// (0, 0), so their buttons' world points equal the numbers given. An inactive parent hides all
	/// its children.
	/// </summary>
	static GameObject Make (string name, float x = 0, float y = 0, GameObject parent = null, bool active = true) {
		GameObject g = new GameObject (name);
		g.transform.localPosition = new Vector3 (x, y);
		g.transform.parent = parent == null ? null : parent.transform;
		g.SetActive (active);
		return g;
	}

	/// <summary>
	/// A tap hits the button within 40 units left or right and 25 units up or down of its point.
	/// </summary>
	static GameObject Button (string name, float x, float y, GameObject parent = null) {
		GameObject g = Make (name, x, y, parent);
		g.AddComponent<Collider> ().size = new Vector3 (80, 50, 1);
		return g;
	}

	static GameObject MainCamera () {
		GameObject g = Make ("Main Camera");
		// Camera.main looks for this tag.
		g.tag = "MainCamera";
		g.AddComponent<Camera> ();
		return g;
	}

	static TextMesh Text (string name, float x, float y, bool active) {
		return Make (name, x, y, null, active).AddComponent<TextMesh> ();
	}

	static void MainMenu () {
		GameObject cam = MainCamera ();
		cam.AddComponent<AudioSource> ();
		MainMenuScene menu = cam.AddComponent<MainMenuScene> ();
		menu.Click = new AudioClip ();
		menu.PlayButton = Button ("PlayButton", 400, 300);
		menu.FeedBack = Button ("FeedBack", 400, 200);
		menu.MoreApps = Button ("MoreApps", 400, 100);
		menu.rateUsDialoge = Make ("rateUsDialoge", 0, 0, null, false);
		menu.yes = Button ("yes", 250, 240, menu.rateUsDialoge);
		menu.No = Button ("No", 550, 240, menu.rateUsDialoge);
	}

	static void LevelSelection () {
		LevelSelectionSceneScript levels = MainCamera ().AddComponent<LevelSelectionSceneScript> ();
		levels.level1 = Button ("level1", 300, 240);
		levels.level2 = Button ("level2", 500, 240);
		levels.Backbutton = Button ("Backbutton", 60, 420);
		levels.Loading = Make ("Loading", 400, 240, null, false);
	}

	/// <summary>
	/// Two AudioSources are added, and the siren test switches the controller's second one,
	/// sirensource[1].
	/// </summary>
	static void Level () {
		MainCamera ().AddComponent<AudioListener> ();
		GameObject ui = Make ("UiCamera");
		ui.AddComponent<AudioSource> ();
		ui.AddComponent<AudioSource> ();
		GameController game = ui.AddComponent<GameController> ();
		game.Hcamera = ui.AddComponent<Camera> ();
		// One clip object serves all three fields.
		game.TouchSound = game.Fail = game.Win = new AudioClip ();
		game.ThiefEscaped = new Sprite { name = "ThiefEscaped" };
		game.civilianKilled = new Sprite { name = "civilianKilled" };
		ui.AddComponent<Handbrake> ().Handbrakes = new Texture2D (100, 100);
		RotateArrow arrows = ui.AddComponent<RotateArrow> ();
		arrows.lefttex = arrows.Right = new Texture2D (100, 100);
		Text ("TimerDisplay", 400, 450, true);
		game.Pausebutton = Button ("Pausebutton", 760, 440);
		game.PauseDialoge = Make ("PauseDialoge", 0, 0, null, false);
		game.ResumeButton = Button ("ResumeButton", 300, 240, game.PauseDialoge);
		game.Restart = Button ("Restart", 400, 240, game.PauseDialoge);
		game.Mainmenudialog = Button ("Mainmenudialog", 500, 240, game.PauseDialoge);
		game.Gamedialoge = Make ("Gamedialoge", 0, 0, null, false);
		game.Gamedialoge.AddComponent<SpriteRenderer> ();
		game.Nextbutton = Button ("Nextbutton", 300, 150, game.Gamedialoge);
		game.RestartGameDailog = Button ("RestartGameDailog", 400, 150, game.Gamedialoge);
		game.MainMenu = Button ("MainMenu", 500, 150, game.Gamedialoge);
		game.MoneyScore = Text ("MoneyScore", 350, 300, false);
		game.TimeScore = Text ("TimeScore", 450, 300, false);
		Button ("Siren", 660, 440);

		// The truck starts 20 units from the heap. The heap holds the truck's WheelCollider and
		// the bar holds the heap's transform, so both follow the truck that the host moves and
		// spins.
		GameObject truck = Make ("truck", 0, 0);
		truck.tag = "ploughtruck";
		truck.AddComponent<Rigidbody> ();
		WheelCollider wheels = truck.AddComponent<WheelCollider> ();
		truck.AddComponent<VehicleControl> ();
		truck.AddComponent<CarController> ();
		Make ("wheel", 2, 0, truck).AddComponent<Rotation> ();
		Lights beacon = Make ("beacon", 0, 2, truck).AddComponent<Lights> ();
		// With this delay the beacon test sees the light on at 0.2 s, off at 0.7 s and on again at
		// 1.2 s.
		beacon.DipperDelay = 0.5f;
		beacon.light = Make ("light", 0, 0, beacon.gameObject);
		GameObject heap = Make ("heap", 20, 0);
		heap.AddComponent<Rigidbody> ();
		heap.AddComponent<SnowHeap> ().Wheelcol = wheels;
		distanceActivateBar bar = truck.AddComponent<distanceActivateBar> ();
		bar.heap = heap.transform;
		bar.Bars = Make ("Bars", 400, 20);

		// On a 1280 x 720 screen, the x scale and x position of both background parts are expected
		// to be multiplied by 480/800 × 1280/720 ≈ 1.067.
		GameObject background = Make ("background", 400, 240);
		background.AddComponent<SpriteRenderer> ();
		background.AddComponent<MultiresolutionObject> ();
		Make ("roadside", 100, 240).AddComponent<MultiResGameObject> ();
	}

	static void VehicleSelection () {
		Vselection cars = MainCamera ().AddComponent<Vselection> ();
		cars.next = Button ("next", 600, 240);
		cars.back = Button ("back", 200, 240);
		cars.nextlevel = Button ("nextlevel", 700, 60);
		cars.backbutton = Button ("backbutton", 100, 60);
		// Both cars stand at one point; choosing a car shows one and hides the other.
		cars.oldcar = Make ("oldcar", 400, 240);
		cars.redcar = Make ("redcar", 400, 240);
	}
}
