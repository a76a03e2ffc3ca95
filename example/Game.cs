// The engine's part, which Unity plays in the real game: it builds the objects of the two scenes
// with the scripts of src/ on them, wired as the scenes wire them (placeholders, no art), runs the
// frames and passes on the player's input, one command a line on standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main calls Open, which registers the two scene builders and has Engine load the first, then
/// reads one command per line until input ends or Engine.quit is set. Command carries out each
/// command against the objects Engine holds and then advances one frame, so the game moves on only
/// when a command arrives. Menu and Gameplay create every object through Make, Solid, Vehicle and
/// MakeSlider and fill the scripts' fields directly; objects created inactive get no Awake until
/// something activates them.
/// </summary>
public static class Game
{
	public static void Main ()
	{
		Open ();
		string line;
		// Application.Quit sets Engine.quit, so a quit command ends the loop even with input left.
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
		{
			// Runs of spaces give no empty words, and a blank line is skipped with no echo and no
			// frame.
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			// Each command is echoed ahead of the output it causes.
			Console.WriteLine ("> " + line);
			try
			{
				Command (words);
			}
			catch (Exception e)
			{
				// Scripts are called through reflection, which wraps what they throw in an inner
				// exception; unwrapping shows the script's own message. An exception also skips
				// the rest of Command, its frame and key clearing included.
				Console.WriteLine ("error: " + (e.InnerException ?? e).Message);
			}
		}
	}

	// The game's start: the scenes in build order, then the main menu.
	public static void Open ()
	{
		// The list index is the build index: LoadLevel(0) means Menu, and LoadLevel("Gameplay")
		// finds index 1 by name.
		Engine.scenes = new List<(string, Action)> { ("Menu", Menu), ("Gameplay", Gameplay) };
		// Open resets the quit flag and time scale, so calling it again starts clean even after a
		// quit or a paused time scale.
		Engine.quit = false;
		Time.timeScale = 1;
		// Loads at once rather than at a frame's end, so the menu is built and awoken before the
		// first command is read.
		Engine.LoadScene (0);
	}

	public static void Command (params string[] w)
	{
		switch (w[0])
		{
		case "press":
			int number;
			// "press X M 3" calls M(3) on each script of X, "press X M go" passes the string "go",
			// and with no fourth word null is passed, which a method without parameters ignores.
			Find (w[1]).SendMessage (w[2], w.Length < 4 ? null : int.TryParse (w[3], out number) ? (object)number : w[3]);
			break;
		case "key":
			// Parsing is case-sensitive and throws on a name KeyCode lacks; the key stays held
			// only for the frame at the end of this command.
			Input.held.Add (Enum.Parse<KeyCode> (w[1]));
			break;
		case "slider":
			// The invariant culture makes "0.25" parse the same under any locale; scripts see the
			// new value on the frame that follows.
			Find (w[1]).GetComponent<Slider> ().value = float.Parse (w[2], CultureInfo.InvariantCulture);
			break;
		case "enter":
		case "exit":
		case "hit":
			// enter and exit send trigger messages carrying the other collider; hit sends a
			// collision carrying the other object.
			Touch (Find (w[1]), Find (w[2]), w[0] == "enter" ? "OnTriggerEnter" : w[0] == "exit" ? "OnTriggerExit" : "OnCollisionEnter");
			break;
		case "wait":
			// "wait 1" runs about fifty frames of Engine.step, give or take one from float
			// rounding, plus the frame after the switch. Frames are counted in unscaled steps, so
			// with timeScale at 0 they still run while game time stands still.
			for (float t = 0; t < float.Parse (w[1], CultureInfo.InvariantCulture); t += Engine.step)
				Engine.Frame ();
			break;
		case "pause":
		case "resume":
			// pause passes true and resume false to every script on an active object.
			Engine.Broadcast ("OnApplicationPause", w[0] == "pause");
			break;
		case "quit":
			Application.Quit ();
			// Returning skips the final frame, so nothing runs after the quit.
			return;
		case "show":
			Show (Find (w[1]));
			break;
		case "prefs":
			Preferences p = Preferences.Instance;
			Console.WriteLine ("Level=" + p.Level + " Score=" + p.Score + " RateUs=" + p.RateUs + " LevelUnlock=" + p.LevelUnlock + " Machine=" + p.Machine);
			break;
		default:
			Console.WriteLine ("unknown command " + w[0]);
			// An unknown word advances no frame.
			return;
		}
		// Every other command ends in one frame; clearing held keys afterwards limits a key to
		// that single frame.
		Engine.Frame ();
		Input.held.Clear ();
	}

	// An active object of that name first, else an inactive one.
	public static GameObject Find (string name)
	{
		// OrderBy is stable and false sorts before true, so active matches come first, and among
		// equals the one created first wins. With no match it throws, and Main prints the message.
		return Engine.objects.Where (o => o.name == name).OrderBy (o => !o.activeInHierarchy).FirstOrDefault ()
			?? throw new ArgumentException ("no object named " + name);
	}

	// Unity reports a contact between two active colliders to the scripts of both.
	static void Touch (GameObject a, GameObject b, string message)
	{
		Collider ca = a.GetComponent<Collider> (), cb = b.GetComponent<Collider> ();
		// With either collider missing or either object inactive, nothing is sent.
		if (ca == null || cb == null || !a.activeInHierarchy || !b.activeInHierarchy)
			return;
		bool collision = message == "OnCollisionEnter";
		// Both sides get the message, each naming the other.
		a.SendMessage (message, collision ? new Collision { gameObject = b } : cb);
		b.SendMessage (message, collision ? new Collision { gameObject = a } : ca);
	}

	static void Show (GameObject o)
	{
		string s = o.name + (o.activeInHierarchy ? " active" : " hidden") + " position=" + o.transform.position + " angles=" + o.transform.localEulerAngles;
		// Every Behaviour is listed, scripts included, with disabled ones marked; the switch adds
		// one value for each listed type and nothing for the others.
		foreach (Behaviour b in o.GetComponents<Behaviour> ())
			s += " " + b.GetType ().Name + (b.enabled ? "" : "(disabled)") + b switch
			{
				Slider x => "=" + x.value,
				Image x => " sprite=" + x.sprite?.name,
				Animator x => " state=" + x.played,
				VehicleCamera x => " target=" + x.target?.gameObject.name,
				bl_MiniMap x => " target=" + x.m_Target?.name,
				_ => ""
			};
		// Rigidbody is a plain Component, so the Behaviour loop above misses it.
		Rigidbody body = o.GetComponent<Rigidbody> ();
		if (body != null)
			s += " kinematic=" + body.isKinematic + " constraints=" + body.constraints;
		Console.WriteLine (s);
	}

	/// <summary>
	/// The tag is set at creation, and the parent before SetActive. An inactive object is still
	/// listed in Engine.objects, so Find reaches it, but its scripts get no Awake while it or a
	/// parent is inactive.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		GameObject o = new GameObject (name) { tag = tag };
		if (parent != null)
			o.transform.parent = parent.transform;
		o.SetActive (active);
		return o;
	}

	// An object with a collider, for contacts.
	static GameObject Solid (string name, float x, float z, string tag = "Untagged", GameObject parent = null)
	{
		GameObject o = Make (name, parent, true, tag);
		// Placed at y 0; the collider keeps its default unit box.
		o.transform.position = new Vector3 (x, 0, z);
		o.AddComponent<Collider> ();
		return o;
	}

	static Slider MakeSlider (string name, GameObject panel)
	{
		Slider slider = Make (name, panel).AddComponent<Slider> ();
		// Every slider starts at 0.5 until a slider command changes it.
		slider.value = 0.5f;
		return slider;
	}

	static GameObject Vehicle (string name, float x, float z)
	{
		GameObject v = Solid (name, x, z, "Player");
		v.AddComponent<Rigidbody> ();
		// The controller and camera scripts start disabled, so they are awoken but get no Start or
		// Update until enabled.
		v.AddComponent<RCCCarControllerV2> ().enabled = false;
		v.AddComponent<RCCCarCameraConfig> ().enabled = false;
		Make ("point", v).transform.localPosition = new Vector3 (2, 0, 0);
		return v;
	}

	// Scene 0: the main menu, with the level selection panel.
	static void Menu ()
	{
		Make ("Analytics").AddComponent<ReportAnalytics> ();
		MainMenuUI ui = Make ("MainMenu").AddComponent<MainMenuUI> ();
		ui.gameObject.AddComponent<Animator> ();
		ui.menu = Make ("Menu");
		ui.exit = Make ("ExitDialog", null, false);
		ui.rateus = Make ("RateUsDialog", null, false);
		ui.help = Make ("Help", null, false);
		// Because LevelSelection starts inactive, everything under it, the buttons included, waits
		// for the panel to be activated before its scripts wake.
		ui.level = Make ("LevelSelection", null, false);
		LevelSelection selection = ui.level.AddComponent<LevelSelection> ();
		selection.lockSprite = new Sprite { name = "lock" };
		selection.loading = Make ("Loading", ui.level);
		selection.left = Make ("LeftArrow", ui.level);
		selection.right = Make ("RightArrow", ui.level);
		selection.levels = Make ("Levels", ui.level).AddComponent<Animator> ();
		Solid ("center", 0, 0, "Untagged", ui.level);
		// Six buttons at x 1 to 6 under Levels; selectionButtons holds them in level order, and
		// each has an Image child whose sprite is named level1 to level6.
		for (int i = 1; i <= 6; i++)
		{
			GameObject button = Solid ("LevelButton" + i, i, 0, "Untagged", selection.levels.gameObject);
			selection.selectionButtons.Add (button.AddComponent<Button> ());
			button.AddComponent<Animator> ();
			button.AddComponent<ButtonsScale> ();
			Make ("Image", button).AddComponent<Image> ().sprite = new Sprite { name = "level" + i };
		}
	}

	// Scene 1: the gameplay, all six levels in one scene as LevelManager expects.
	static void Gameplay ()
	{
		parking pk = Make ("LevelEnd").AddComponent<parking> ();
		pk.completePanel = Make ("CompletePanel", null, false);
		pk.failedPanel = Make ("FailedPanel", null, false);
		GameObject carControls = Make ("CarControls", null, false);
		GameObject excPanel = Make ("ExcavatorControls", null, false);
		GameObject truckPanel = Make ("TruckControls", null, false);
		GameObject leave = Make ("LeaveButton", null, false);
		// The camera starts inactive, so FindGameObjectWithTag("MainCamera") finds nothing until
		// it is activated.
		GameObject camera = Make ("MainCamera", null, false, "MainCamera");
		camera.AddComponent<VehicleCamera> ();
		bl_MiniMap map = Make ("MiniMap").AddComponent<bl_MiniMap> ();
		GameObject plow = Vehicle ("plow", 0, 10), exc = Vehicle ("exc", 10, 10), truck = Vehicle ("truck", -10, 10), truck2 = Vehicle ("truck2", -20, 10);
		truck2.SetActive (false);

		LevelManager levels = Make ("LevelManager").AddComponent<LevelManager> ();
		// Sized for six levels and filled in the loop below, index i serving level i + 1.
		levels.storyBoard = new GameObject[6];
		levels.Camera = new GameObject[6];
		GameObject[] targets = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			levels.Levels.Add (Make ("Level" + (i + 1), null, false));
			levels.storyBoard[i] = Make ("Story" + (i + 1), null, false);
			levels.Camera[i] = Make ("Camera" + (i + 1), null, false);
			targets[i] = Make ("Target" + (i + 1));
			targets[i].AddComponent<bl_MiniMapItem> ().enabled = false;
		}
		levels.truck = truck;
		levels.snow = Solid ("SnowPile", 20, 20, "Snow");
		levels.snow.SetActive (false);
		Make ("GameStart").AddComponent<GameStart> ().screen = Make ("StartScreen", null, false);

		GameObject character = Make ("Character");
		character.AddComponent<CharacterController> ();
		MachineSelect select = character.AddComponent<MachineSelect> ();
		select.maincamrea = camera;
		select.camrea2 = Make ("CharacterCamera");
		select.controls = carControls;
		select.joystick = Make ("Joystick");
		select.button = Make ("BoardButton", null, false);
		select.button2 = leave;
		select.charter = character;
		select.plow = plow;
		select.exc = exc;
		select.truck = truck;
		select.map = map;
		select.targets = targets;

		CheckMachine check = Solid ("CheckZone", 0, 30).AddComponent<CheckMachine> ();
		check.warning = Make ("Warning", null, false);
		check.snow = Make ("PlowSnow");
		check.snow.AddComponent<Rigidbody> ().isKinematic = true;
		check.parking = Make ("ParkingSpot", null, false);

		Excavaterparking excParking = exc.AddComponent<Excavaterparking> ();
		excParking.exc = exc;
		excParking.exccontrol = excPanel;
		excParking.carcontrol = carControls;
		excParking.pk = pk;
		excParking.Button = leave;
		Solid ("P3", 30, 0);
		Solid ("P6", 30, 5);
		ExcavatorControls arm = excPanel.AddComponent<ExcavatorControls> ();
		arm.Body = MakeSlider ("BodySlider", excPanel);
		arm.Elbow = MakeSlider ("ElbowSlider", excPanel);
		arm.Arm = MakeSlider ("ArmSlider", excPanel);
		arm.Hand = MakeSlider ("HandSlider", excPanel);
		arm.Body_T = Make ("Body", exc).transform;
		arm.Elbow_T = Make ("Elbow", arm.Body_T.gameObject).transform;
		arm.Arm_T = Make ("Arm", arm.Elbow_T.gameObject).transform;
		arm.Hand_T = Make ("Hand", arm.Arm_T.gameObject).transform;
		arm.minBody = -90;
		arm.maxBody = 90;
		arm.minElbow = -45;
		arm.maxElbow = 45;
		arm.minArm = -40;
		arm.maxArm = 40;
		arm.minHand = -70;
		arm.maxHand = 20;
		arm.Sound = Make ("ExcSound", null, false);
		arm.SnowParticle = Make ("SnowParticle", null, false);

		ObjectControl bucket = Solid ("Bucket", 10, 14, "Untagged", arm.Hand_T.gameObject).AddComponent<ObjectControl> ();
		// One Load object is both the bucket's lifted object and the arm's SnowObject.
		bucket.Lift_Object = arm.SnowObject = Make ("Load", bucket.gameObject, false);
		bucket.snowtruck = Make ("TruckLoad", truck, false);
		bucket.pk = pk;
		bucket.truckdummy = Solid ("TruckDummy6", 40, 5, "truck");
		bucket.truckdummy3 = Solid ("TruckDummy3", 40, 0, "truck");
		bucket.excdummy = Make ("ExcDummy6", null, false);
		bucket.excdummy3 = Make ("ExcDummy3", null, false);
		bucket.truck = truck;
		bucket.exc = exc;
		bucket.p2 = Make ("p2", null, false);
		bucket.p3 = Make ("p3", null, false);
		// targets[5] and targets[2] are Target6 and Target3, matching the dummies numbered 6 and
		// 3.
		bucket.target = targets[5];
		bucket.target3 = targets[2];
		bucket.exccontrol = excPanel;
		bucket.carcontrol = carControls;
		bucket.map = map;
		Solid ("FinishPoint", 40, 10, "FinishPoint");

		Truckparking truckParking = truck.AddComponent<Truckparking> ();
		truckParking.truck = truck;
		truckParking.truckcontrol = truckPanel;
		truckParking.carcontrol = carControls;
		truckParking.pk = pk;
		Solid ("Parking", -30, 0);
		Solid ("P21", -30, 5);
		TruckControls bed = truckPanel.AddComponent<TruckControls> ();
		bed.Trailer = MakeSlider ("TrailerSlider", truckPanel);
		bed.Door = MakeSlider ("DoorSlider", truckPanel);
		bed.Trailer_T = Make ("Trailer", truck).transform;
		bed.Door_T = Make ("Door", bed.Trailer_T.gameObject).transform;
		bed.minTrailer = -40;
		bed.maxTrailer = 0;
		bed.minDoor = -80;
		bed.maxDoor = 0;
		bed.Sound = Make ("TruckSound", null, false);
		bed.TruckSnow1 = Solid ("TruckSnow", -10, 9, "Untagged", bed.Trailer_T.gameObject);
		bed.TruckSnow2 = Make ("DumpedSnow", null, false);

		SnowCheck load = bed.TruckSnow1.AddComponent<SnowCheck> ();
		load.pk = pk;
		load.truck = truck;
		load.snowinroad = Make ("RoadSnow", null, false);
		load.doorbutton = Make ("DoorButton");
		load.carcontrol = carControls;
		load.truckcontrol = truckPanel;
		load.nextstop = Make ("NextStop", null, false);
		load.truck2 = truck2;
		load.map = map;
		// truck2's snow check has only pk set, and it gets no Awake while truck2 is inactive.
		Solid ("Truck2Snow", -20, 9, "Untagged", truck2).AddComponent<SnowCheck> ().pk = pk;
		Solid ("Road", -40, 0, "Road");
		Solid ("P45", -40, 5);
		Solid ("P2", -40, 10);

		GameTutorial tutorial = Make ("Tutorial").AddComponent<GameTutorial> ();
		// Five tutorial panels, all inactive, kept in this order in Inst.
		tutorial.Inst = new[] { "MainPanel", "RacePanel", "LeftPanel", "RightPanel", "BackPanel" }.Select (n => Make (n, null, false)).ToArray ();
		tutorial.p2 = Make ("TutorialEnd");

		CharacterMovement walker = Make ("Walker").AddComponent<CharacterMovement> ();
		walker.transform.position = new Vector3 (100, 0, 0);
		walker.gameObject.AddComponent<CharacterController> ();
		walker.prefab = Make ("WalkerHit");
		// Out of Engine.objects, WalkerHit is never updated or found, yet Instantiate can still
		// copy it, and each copy is listed as a new object.
		Engine.objects.Remove (walker.prefab);
		// A wall 200 units wide, centred 15 units along z from the walker.
		Solid ("Wall", 100, 15).GetComponent<Collider> ().size = new Vector3 (200, 4, 1);

		for (int i = 1; i <= 2; i++)
		{
			GameObject scroll = Make ("Scroll" + i);
			scroll.AddComponent<Renderer> ();
			scroll.AddComponent<MoveTextureUV> ().y = 0.5f;
		}
	}
}
