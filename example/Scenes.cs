/*
 * Registers four scene builders with PlayerLoop and, when one runs, creates and wires that scene's
 * objects. Every object here comes from Make, which names, tags, parents and sets the active flag;
 * Label and Prop add the usual components on top. PlayerLoop.Load runs a builder with waking
 * deferred, so the order of SetActive, AddComponent and field assignment inside a builder starts
 * no Awake; only the active roots are woken after the builder returns.
 */
using UnityEngine;
using UnityEngine.UI;

// The scenes in build order, built in code as the editor's scenes would hold them: the objects that the
// scripts' fields and look-ups need, wired as the Inspector would, and nothing else.
public static class Scenes {

	/// <summary>
	/// Call order sets the build index: Splash 0, Menu 1, GamePlay 2, GameOver 3, and Program loads
	/// index 0; SceneManager.LoadScene by name looks the name up in this same list.
	/// </summary>
	public static void Register () {
		PlayerLoop.Register("Splash", SplashScene);
		PlayerLoop.Register("Menu", MenuScene);
		PlayerLoop.Register("GamePlay", GamePlayScene);
		PlayerLoop.Register("GameOver", GameOverScene);
	}

	/// <summary>
	/// The parent is attached before SetActive, so an active child under an inactive parent stays
	/// out of the hierarchy, as with the labels under the inactive Vehicle panel.
	/// </summary>
	static GameObject Make (string name, GameObject parent, bool active, string tag = "Untagged") {
		GameObject made = new GameObject(name);
		made.tag = tag;
		if (parent) made.transform.parent = parent.transform;
		made.SetActive(active);
		return made;
	}

	static Text Label (string name, GameObject parent) {
		return Make(name, parent, true).AddComponent<Text>();
	}

	static void SplashScene () {
		Make("Splash", null, true).AddComponent<Splash>();
	}

	static void MenuScene () {
		GameObject canvas = Make("Canvas", null, true);
		MenuScript menu = canvas.AddComponent<MenuScript>();
		// Both panels start hidden; their scripts get Awake and OnEnable only when something later
		// activates them.
		GameObject vehicle = Make("Vehicle", canvas, false);
		GameObject level = Make("Level", canvas, false);
		menu.Menu = Make("Menu", canvas, true);
		// MenuScript's Level field is given the vehicle panel; the level-select panel is reached
		// through VehicleScript.Level instead.
		menu.Level = vehicle;
		menu.Loading = Make("Loading", canvas, false);
		menu.Sett = Make("Settings", canvas, false);
		menu.Soundon = Make("SoundOn", menu.Sett, true);
		menu.Soundoff = Make("SoundOff", menu.Sett, false);
		menu.bmove = Make("ButtonMove", menu.Sett, true);
		menu.Steer = Make("Steering", menu.Sett, false);
		menu.exitDialogue = Make("ExitDialogue", canvas, false);
		menu.audio = Make("Music", canvas, true).AddComponent<AudioSource>();
		Make("Click", canvas, true).AddComponent<AudioSource>();

		VehicleScript showroom = vehicle.AddComponent<VehicleScript>();
		showroom.Menu = menu.Menu;
		showroom.Vehicle = vehicle;
		showroom.Vehicle_Script = vehicle;
		showroom.Level = level;
		showroom.Loading = menu.Loading;
		showroom.Arrows = new GameObject[] { Make("RightArrow", vehicle, true), Make("LeftArrow", vehicle, true) };
		showroom.Cars = new GameObject[6];
		showroom.specs = new GameObject[6];
		// Prices line up with Cars and specs by index, all six long: Car1 costs 0 and Car6 costs
		// 5000.
		showroom.prices = new int[] { 0, 1000, 2000, 3000, 4000, 5000 };
		for (int i = 0; i < 6; i++) {
			showroom.Cars[i] = Make("Car" + (i + 1), vehicle, false);
			showroom.specs[i] = Make("Specs" + (i + 1), vehicle, false);
		}
		showroom.Earning = Label("Earning", vehicle);
		showroom.Cash = Label("Cash", vehicle);
		showroom.levelEar = Label("LevelEarning", vehicle);
		showroom.levelCash = Label("LevelCash", vehicle);
		showroom.lockedImage = Make("Locked", vehicle, false);
		showroom.BuyPannel = Make("NotEnough", vehicle, false);
		showroom.Unlock = Make("Unlock", vehicle, false);
		showroom.buyButton = Make("Buy", vehicle, false);

		LevelScript levels = level.AddComponent<LevelScript>();
		levels.Menu = menu.Menu;
		levels.Level = level;
		levels.Loading = menu.Loading;
		// Fourteen buttons, one for each level built in GamePlayScene; each starts not
		// interactable, overriding the Button default of true.
		levels.levelButton = new Button[14];
		for (int i = 0; i < 14; i++) {
			GameObject button = Make("Button" + (i + 1), level, true);
			button.AddComponent<Image>();
			levels.levelButton[i] = button.AddComponent<Button>();
			levels.levelButton[i].interactable = false;
		}
	}

	static void GamePlayScene () {
		GameObject managerObject = Make("GameManager", null, true);
		GameManager manager = managerObject.AddComponent<GameManager>();
		manager.audio = managerObject.AddComponent<AudioSource>();
		manager.environment = new GameObject[] { Make("Environment1", null, false), Make("Environment2", null, false) };
		manager.trafficCars = new GameObject[] { Make("Traffic1", null, false), Make("Traffic2", null, false) };
		manager.rccCanvas = Make("RCCCanvas", null, false);
		manager.pausepannel = Make("Pause", null, false);
		manager.Loading = Make("Loading", null, false);
		manager.canvasBrake = Make("Brake", null, true);
		manager.level1BrakePosition = Make("BrakePosition1", null, true);
		manager.level1BrakePosition.transform.position = new Vector3(-300, -150, 0);
		manager.turnButtons = new GameObject[] { Make("TurnLeft", null, true), Make("TurnRight", null, true) };
		manager.fireWorks = new GameObject[] { Make("Fireworks1", null, false), Make("Fireworks2", null, false) };
		Make("DeadZone", null, true).AddComponent<DeadZone>();
		Make("Reset", null, true).AddComponent<RCC_ResetScene>();
		Make("Click", null, true).AddComponent<AudioSource>();

		GameObject mud = Make("Mud", null, false);
		// One hidden stone template, tagged Stones, is shared by every throwing level's
		// PlayerController as its only object to emit.
		GameObject stone = Make("Stone", null, false, "Stones");
		stone.AddComponent<Rigidbody>();
		stone.AddComponent<Destroy>();
		manager.cameraPosition = new GameObject[14];
		manager.car = new GameObject[14];
		manager.levels = new GameObject[14];
		manager.bars = new GameObject[14];
		// n runs from 1 to 14 so names match level numbers, and each array slot is n - 1.
		for (int n = 1; n <= 14; n++) {
			GameObject level = Make("Level" + n, null, false);
			GameObject truck = Make("Truck" + n, null, false);
			GameObject camera = Make("Camera" + n, null, false);
			manager.levels[n - 1] = level;
			manager.car[n - 1] = truck;
			manager.cameraPosition[n - 1] = camera;
			manager.bars[n - 1] = Make("Bar" + n, null, false);
			BrickCameraController follow = camera.AddComponent<BrickCameraController>();
			follow.brickCarPlayer = truck;
			follow.offSet = 10;
			// Bricks per throwing level: n = 2 gives 16, n = 9 gives 22, and n = 4 gives 0, so
			// that level falls to the checks below.
			int bricks = n <= 3 ? 16 : n >= 8 && n <= 10 ? 22 : 0;
			if (bricks > 0) {
				ThrowLevel(level, truck, bricks, mud, stone);
			} else if (n == 4 || n == 11) {
				CementLevel(level, truck, camera);
			} else if (n == 5 || n == 12) {
				Make("MixerParticle", Prop("Mixer", level, "lvl5cement", true), false);
				Prop("Block", level, "Untagged", false);
			} else if (n == 6 || n == 13) {
				Prop("Sign266", level, "266", false);
				Prop("Sign267", level, "267", true);
			} else if (n == 7) {
				Prop("Sign267", level, "267", true);
			} else {
				Prop("Sign268", level, "268", true);
			}
			// Runs for every level after the branch, so the truck keeps its own tag from
			// ThrowLevel or CementLevel; only this child carries Player.
			Make("Player", truck, true, "Player").AddComponent<Collider>();
		}
	}

	static GameObject Prop (string name, GameObject level, string tag, bool completes) {
		GameObject prop = Make(name, level, true, tag);
		prop.AddComponent<Animator>();
		prop.AddComponent<MeshRenderer>();
		if (completes) prop.AddComponent<LevelComplete>();
		prop.AddComponent<ParticleCollision>();
		return prop;
	}

	static void ThrowLevel (GameObject level, GameObject truck, int bricks, GameObject mud, GameObject stone) {
		truck.tag = "Throwcar";
		PlayerController thrower = truck.AddComponent<PlayerController>();
		thrower.throwPointMud = Make("ThrowPoint", truck, true).transform;
		// The position is not offset by the truck's own; a yaw of 90° gives forward = (sin 90°·cos
		// 0°, −sin 0°, cos 90°·cos 0°) ≈ (1, 0, 0), throwing along +x.
		thrower.throwPointMud.position = new Vector3(2, 2, 0);
		thrower.throwPointMud.localRotation = Quaternion.Euler(0, 90, 0);
		thrower.particleMudRoad = mud;
		thrower.stonesToEmitt = new GameObject[] { stone };
		thrower.forceSpeed = 500;
		for (int i = 1; i <= bricks; i++) {
			// Each brick, tagged 2631, gets its own hidden Wall of the same number as its
			// ParticleCollision.lvl3obj; level 8 makes Brick1 to Brick22 and Wall1 to Wall22.
			Prop("Brick" + i, level, "2631", false).GetComponent<ParticleCollision>().lvl3obj = Make("Wall" + i, level, false);
		}
	}

	static void CementLevel (GameObject level, GameObject truck, GameObject camera) {
		truck.tag = "cementcar";
		// The cement truck starts at (0, 3, 0) with a Rigidbody, and its own Animator becomes
		// cementAnimator.
		truck.transform.position = new Vector3(0, 3, 0);
		truck.AddComponent<Rigidbody>();
		PlayerController pourer = truck.AddComponent<PlayerController>();
		Make("CementParticle", truck, false);
		pourer.cementCarBack = Make("Drum", truck, true);
		pourer.cementAnimator = truck.AddComponent<Animator>();
		pourer.rccCamera = camera;
		pourer.camera = Make("PourCamera", level, false);
		for (int i = 1; i <= 3; i++) {
			GameObject point = Make("CementPoint" + i, level, true, "cementpoint");
			// Three pour points along x at 20, 40 and 60, each an active trigger with a hidden
			// Cement child that holds LevelComplete.
			point.transform.position = new Vector3(20 * i, 1, 0);
			point.AddComponent<CementTrigger>();
			point.AddComponent<Collider>();
			GameObject cement = Make("Cement" + i, point, false);
			cement.AddComponent<LevelComplete>();
			cement.AddComponent<Animator>();
		}
	}

	static void GameOverScene () {
		GameObject over = Make("GameOver", null, true);
		GameOverScript script = over.AddComponent<GameOverScript>();
		// Pannels index 0 is Completed, 1 Failed and 2 Other; all start hidden.
		script.Pannels = new GameObject[] { Make("Completed", over, false), Make("Failed", over, false), Make("Other", over, false) };
		script.Loading = Make("Loading", over, false);
		script.nextButton = Make("NextButton", over, true);
		Make("Click", over, true).AddComponent<AudioSource>();
	}
}
