/*
 * Plays the game's scenes inside the PlayerLoop harness and checks each job by sending messages to
 * named objects, advancing the clock and reading PlayerPrefs, scene names and component state.
 * xUnit builds a fresh instance for every Fact, and the constructor resets the shared static state
 * first: the Console writers, PlayerPrefs, Time.timeScale and the quit flag. Play, Showroom and
 * LevelSelect reach a screen the way the game does, each ending with a wait so its set-up or
 * loading delay has run. All tests share static state, so the assembly attribute runs them one at
 * a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job of ../shared/JOBS.md played through the scenes that example/ builds, as the start plays them.
public class JobTests {
	/// <summary>
	/// Receives everything written to standard output; the store-link lines, each written as "open"
	/// plus an address, are looked for here.
	/// </summary>
	StringWriter output = new StringWriter();
	/// <summary>
	/// Receives standard error; the tests look here for the ad lines that Debug.Log writes.
	/// </summary>
	StringWriter log = new StringWriter();

	/// <summary>
	/// Runs once, before the first instance is built, so scene registration is not repeated for
	/// each test.
	/// </summary>
	static JobTests () {
		Scenes.Register();
	}

	/// <summary>
	/// Without this reset, a test that pauses would leave timeScale at 0.0003, and saved keys such
	/// as UnlockedLevel would carry into the next test.
	/// </summary>
	public JobTests () {
		Console.SetOut(output);
		Console.SetError(log);
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		PlayerLoop.quit = false;
	}

	static GameObject Find (string name) {
		return PlayerLoop.Find(name);
	}

	/// <summary>
	/// An object counts as shown when Find returns it, so this tests both visibility and existence.
	/// </summary>
	static bool Shown (string name) {
		return PlayerLoop.Find(name) != null;
	}

	/// <summary>
	/// Calls a handler the way a button or physics event would; an unknown name makes Find return
	/// null and the call throws, which fails the test.
	/// </summary>
	static void Send (string name, string method, object value = null) {
		Find(name).SendMessage(method, value);
	}

	/// <summary>
	/// Tests often wait just short of a deadline and then just past it, for example 1.4 s and then
	/// 0.1 s around a 1.5 s load, to pin down when a change happens.
	/// </summary>
	static void Wait (float seconds) {
		PlayerLoop.Run(seconds);
	}

	static string Scene () {
		return PlayerLoop.scene.name;
	}

	/// <summary>
	/// Writes the two keys and loads scene index 2 directly, skipping the menus; the 0.04 s wait
	/// lets the level set itself up before anything is asserted.
	/// </summary>
	static void Play (int level, int unlocked = 1) {
		PlayerPrefs.SetInt("Level", level);
		PlayerPrefs.SetInt("UnlockedLevel", unlocked);
		PlayerLoop.Load(2);
		Wait(0.04f);
	}

	/// <summary>
	/// The 1.5 s wait is the loading delay that PlayAsksAnAd... measures, after which Vehicle is
	/// shown.
	/// </summary>
	static void Showroom () {
		PlayerLoop.Load(1);
		Send("Canvas", "Play");
		Wait(1.5f);
	}

	/// <summary>
	/// Waits 1.52 s, just past the 1.5 s it takes Next to bring up the Level screen.
	/// </summary>
	static void LevelSelect () {
		Showroom();
		Send("Vehicle", "Next");
		Wait(1.52f);
	}

	/// <summary>
	/// Matches exact names over all live objects, so spawned copies must be counted as
	/// "Stone(Clone)" and so on.
	/// </summary>
	static int Count (string name) {
		int count = 0;
		foreach (GameObject each in PlayerLoop.objects) {
			if (each.name == name) count++;
		}
		return count;
	}

	/// <summary>
	/// The scene is still Splash at 5 s and is Menu by 5.1 s.
	/// </summary>
	[Fact]
	public void SplashLoadsTheMenuFiveSecondsLater () {
		PlayerLoop.Load(0);
		Wait(5);
		Assert.Equal("Splash", Scene());
		Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
		Wait(0.1f);
		Assert.Equal("Menu", Scene());
	}

	/// <summary>
	/// The interstitial is logged as soon as Play is sent, before any wait; Vehicle is absent at
	/// 1.4 s and present at 1.5 s.
	/// </summary>
	[Fact]
	public void PlayAsksAnAdAndShowsTheShowroomAfterLoading () {
		PlayerLoop.Load(1);
		Send("Canvas", "Play");
		Assert.Contains("ad: interstitial", log.ToString());
		Assert.True(Shown("Loading"));
		Wait(1.4f);
		Assert.False(Shown("Vehicle"));
		Wait(0.1f);
		Assert.True(Shown("Vehicle"));
		Assert.False(Shown("Menu") || Shown("Loading"));
	}

	/// <summary>
	/// Sound 1 means muted, with volume 0, and Sound 0 means volume 1; Control is 1 for steering
	/// and 2 for buttons.
	/// </summary>
	[Fact]
	public void SettingsSetSoundAndControl () {
		PlayerLoop.Load(1);
		Send("Canvas", "Setting");
		Send("Canvas", "TurnSoundon");
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Shown("SoundOff") && !Shown("SoundOn"));
		Send("Canvas", "TurnSoundOff");
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(1, AudioListener.volume);
		Assert.True(Shown("SoundOn") && !Shown("SoundOff"));
		Send("Canvas", "Steering");
		Assert.Equal(1, PlayerPrefs.GetInt("Control"));
		Assert.True(Shown("Steering") && !Shown("ButtonMove"));
		Send("Canvas", "ButtonMove");
		Assert.Equal(2, PlayerPrefs.GetInt("Control"));
		Assert.True(Shown("ButtonMove") && !Shown("Steering"));
	}

	[Fact]
	public void StoreLinksOpenTheGameAndTheStudio () {
		PlayerLoop.Load(1);
		Send("Canvas", "RateUs");
		Send("Canvas", "MoreApps");
		Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.constructiongame", output.ToString());
		Assert.Contains("open https://play.google.com/store/apps/developer?id=examplestudio&hl=en", output.ToString());
	}

	/// <summary>
	/// The dialogue appears only after one frame (0.02 s); NotExit hides it and Exit sets the quit
	/// flag.
	/// </summary>
	[Fact]
	public void EscapeAsksBeforeQuitting () {
		PlayerLoop.Load(1);
		PlayerLoop.Press(KeyCode.Escape);
		Wait(0.02f);
		Assert.True(Shown("ExitDialogue"));
		Send("Canvas", "NotExit");
		Assert.False(Shown("ExitDialogue"));
		Send("Canvas", "Exit");
		Assert.True(PlayerLoop.quit);
	}

	/// <summary>
	/// Entering the showroom marks car0 as owned. There are five cars: LeftArrow hides on the
	/// first, RightArrow on the fifth, and Car2 costs 1000.
	/// </summary>
	[Fact]
	public void ShowroomStepsThroughTheVehicles () {
		PlayerPrefs.SetInt("TotalEarning", 2500);
		Showroom();
		Assert.Equal(1, PlayerPrefs.GetInt("car0"));
		Assert.True(Shown("Car1") && Shown("Specs1") && !Shown("LeftArrow"));
		Assert.Equal("2500$", Find("Earning").GetComponent<Text>().text);
		Assert.Equal("2500$", Find("LevelEarning").GetComponent<Text>().text);
		Send("Vehicle", "RightButtonFun");
		Assert.True(Shown("Car2") && Shown("Specs2") && !Shown("Car1") && Shown("Locked") && Shown("Buy"));
		Assert.Equal("1000$", Find("Cash").GetComponent<Text>().text);
		Assert.Equal("1000$", Find("LevelCash").GetComponent<Text>().text);
		Assert.True(Shown("LeftArrow") && Shown("RightArrow"));
		for (int i = 0; i < 3; i++) Send("Vehicle", "RightButtonFun");
		Assert.True(Shown("Car5") && !Shown("RightArrow"));
		for (int i = 0; i < 4; i++) Send("Vehicle", "LeftButtonFun");
		Assert.True(Shown("Car1") && !Shown("Locked") && !Shown("Buy") && !Shown("LeftArrow"));
	}

	/// <summary>
	/// 3500 - 1000 leaves 2500 after buying Car2. Next on the unowned Car3 asks Unlock, and Yes
	/// takes 2000, leaving 500.
	/// </summary>
	[Fact]
	public void BuyingTakesThePriceAndOwnsTheVehicle () {
		PlayerPrefs.SetInt("TotalEarning", 3500);
		Showroom();
		Send("Vehicle", "RightButtonFun");
		Send("Vehicle", "BuyButton");
		Assert.Equal(2500, PlayerPrefs.GetInt("TotalEarning"));
		Assert.Equal(1, PlayerPrefs.GetInt("car1"));
		Assert.Equal("2500$", Find("Earning").GetComponent<Text>().text);
		Assert.False(Shown("Buy"));
		Send("Vehicle", "RightButtonFun");
		Send("Vehicle", "Next");
		Assert.True(Shown("Unlock"));
		Send("Vehicle", "Yes");
		Assert.False(Shown("Unlock"));
		Assert.Equal(500, PlayerPrefs.GetInt("TotalEarning"));
		Assert.Equal(1, PlayerPrefs.GetInt("car2"));
	}

	/// <summary>
	/// 900 is below the 1000 price, so nothing changes. Refusing with NO keeps the showroom open,
	/// and SlectedVehicle reads 1 after 2 s.
	/// </summary>
	[Fact]
	public void ShowroomRefusesWhatIsNotPaidFor () {
		PlayerPrefs.SetInt("TotalEarning", 900);
		Showroom();
		Send("Vehicle", "RightButtonFun");
		Send("Vehicle", "BuyButton");
		Assert.True(Shown("NotEnough"));
		Assert.Equal(900, PlayerPrefs.GetInt("TotalEarning"));
		Assert.Equal(0, PlayerPrefs.GetInt("car1"));
		Send("Vehicle", "OK");
		Assert.False(Shown("NotEnough"));
		Send("Vehicle", "Next");
		Assert.True(Shown("Unlock"));
		Send("Vehicle", "NO");
		Assert.False(Shown("Unlock"));
		Wait(2);
		Assert.Equal(1, PlayerPrefs.GetInt("SlectedVehicle"));
		Assert.True(Shown("Vehicle"));
	}

	/// <summary>
	/// Reopening the showroom starts at the first car again, even after stepping to the fifth. Next
	/// on the owned second car saves SlectedVehicle 2, and the Level screen appears at 1.5 s.
	/// </summary>
	[Fact]
	public void ShowroomNextSavesTheVehicleAndBackGoesToTheMenu () {
		Showroom();
		for (int i = 0; i < 4; i++) Send("Vehicle", "RightButtonFun");
		Send("Vehicle", "Back");
		Wait(1.5f);
		Assert.True(Shown("Menu") && !Shown("Vehicle"));
		PlayerPrefs.SetInt("car1", 1);
		Send("Canvas", "Play");
		Wait(1.5f);
		Assert.True(Shown("RightArrow") && !Shown("LeftArrow"));
		Send("Vehicle", "RightButtonFun");
		Send("Vehicle", "Next");
		Assert.Equal(2, PlayerPrefs.GetInt("SlectedVehicle"));
		Wait(1.4f);
		Assert.False(Shown("Level"));
		Wait(0.1f);
		Assert.True(Shown("Level") && !Shown("Vehicle"));
	}

	/// <summary>
	/// With UnlockedLevel 1, only Button1 can be clicked. LoadLevel 3 logs an interstitial, saves
	/// Level 3, and reaches GamePlay between 1.9 s and 2.1 s.
	/// </summary>
	[Fact]
	public void LevelSelectOpensTheFirstLevelAndLoadsTheChosenOne () {
		LevelSelect();
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevel"));
		Assert.True(Find("Button1").GetComponent<Button>().interactable);
		Assert.False(Find("Button2").GetComponent<Button>().interactable);
		Send("Level", "Back");
		Wait(1.5f);
		Assert.True(Shown("Menu") && !Shown("Level"));
		LevelSelect();
		Send("Level", "LoadLevel", 3);
		Assert.Contains("ad: interstitial", log.ToString());
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));
		Wait(1.9f);
		Assert.Equal("Menu", Scene());
		Wait(0.2f);
		Assert.Equal("GamePlay", Scene());
	}

	/// <summary>
	/// Checks the boundary: with 5 unlocked, Button5 is clickable at full alpha and Button6 is not.
	/// </summary>
	[Fact]
	public void LevelSelectOpensExactlyTheUnlockedLevels () {
		PlayerPrefs.SetInt("UnlockedLevel", 5);
		LevelSelect();
		Assert.True(Find("Button5").GetComponent<Button>().interactable);
		Assert.Equal(1, Find("Button5").GetComponent<Image>().color.a);
		Assert.False(Find("Button6").GetComponent<Button>().interactable);
	}

	/// <summary>
	/// Level 1 uses Environment1 without turn buttons and puts Brake at x -300; level 9 uses
	/// Environment2 with TurnLeft and puts Brake at x 0.
	/// </summary>
	[Fact]
	public void LevelSetUpShowsOnlyTheLevelsObjects () {
		Play(1);
		Assert.True(Shown("Environment1") && Shown("Level1") && Shown("Truck1") && Shown("Camera1") && Shown("Bar1"));
		Assert.False(Shown("Environment2") || Shown("Level2") || Shown("Truck2") || Shown("TurnLeft") || Shown("TurnRight"));
		Assert.Equal(-300, Find("Brake").transform.position.x);
		Assert.True(Find("GameManager").GetComponent<AudioSource>().isPlaying);
		Play(9);
		Assert.True(Shown("Environment2") && Shown("Level9") && Shown("Truck9") && Shown("TurnLeft"));
		Assert.False(Shown("Environment1") || Shown("Level1"));
		Assert.Equal(0, Find("Brake").transform.position.x);
	}

	/// <summary>
	/// Within 10 s four stones are spawned, each with an x force of 500. Each brick hit turns Brick
	/// i into Wall i, and five seconds after the sixteenth, ThrowPoint is gone and Fireworks1 is
	/// shown.
	/// </summary>
	[Fact]
	public void ThrowLevelLaysTheWallAndStopsAtSixteen () {
		Play(1);
		Assert.Equal("ThrowPoint", Find("Mud(Clone)").transform.parent.gameObject.name);
		Wait(10);
		Assert.Equal(4, Count("Stone(Clone)"));
		Assert.Equal(500, Find("Stone(Clone)").GetComponent<Rigidbody>().force.x, 1);
		for (int i = 1; i <= 16; i++) {
			Assert.True(Shown("ThrowPoint"));
			Send("Brick" + i, "OnParticleCollision");
			Assert.True(Shown("Wall" + i) && !Shown("Brick" + i));
		}
		// This snapshot lets the later loop prove that nothing new was spawned after throwing
		// stopped.
		List<GameObject> thrown = new List<GameObject>(PlayerLoop.objects);
		Wait(5);
		Assert.False(Shown("ThrowPoint"));
		foreach (GameObject each in PlayerLoop.objects) Assert.Contains(each, thrown);
		Assert.True(Shown("Fireworks1"));
	}

	/// <summary>
	/// Twenty-one hits keep ThrowPoint and timeScale 1; the twenty-second ends throwing and sets
	/// timeScale to 0.5.
	/// </summary>
	[Fact]
	public void ThrowLevelsEightToTenNeedTwentyTwo () {
		Play(8);
		for (int i = 1; i <= 21; i++) Send("Brick" + i, "OnParticleCollision");
		Wait(0.04f);
		Assert.True(Shown("ThrowPoint"));
		Assert.Equal(1, Time.timeScale);
		Send("Brick22", "OnParticleCollision");
		Wait(0.04f);
		Assert.False(Shown("ThrowPoint"));
		Assert.Equal(0.5f, Time.timeScale);
	}

	/// <summary>
	/// Entering CementPoint n snaps the truck to x = 20 * n (40 for point 2), freezes it and swaps
	/// in PourCamera. The cement flag is set at 2 s, which is why GetValueOrDefault is used while
	/// it may still be unset. The drum shrinks while pouring, and completion restores the camera,
	/// constraints and flag.
	/// </summary>
	static void Pour (int point) {
		Send("Truck4", "OnTriggerEnter", Find("CementPoint" + point));
		Wait(0.02f);
		Assert.Equal(20 * point, Find("Truck4").transform.position.x);
		Assert.Equal(RigidbodyConstraints.FreezeAll, Find("Truck4").GetComponent<Rigidbody>().constraints);
		Assert.True(Shown("PourCamera") && !Shown("Camera4"));
		Wait(1.9f);
		Assert.False(Find("Truck4").GetComponent<Animator>().parameters.GetValueOrDefault("cement"));
		Wait(0.1f);
		Assert.True(Find("Truck4").GetComponent<Animator>().parameters["cement"]);
		Send("Truck4", "EnableCementParticle");
		Wait(1);
		Assert.True(Shown("CementParticle") && Shown("Cement" + point));
		Assert.True(Find("Drum").transform.localScale.x < 1);
		Send("Truck4", "DisableCementParticle");
		Send("Truck4", "ResetCementCarAnimations");
		Send("Cement" + point, "Level_Four_Completion");
		Assert.False(Shown("CementParticle") || Shown("PourCamera"));
		Assert.True(Shown("Camera4"));
		Assert.Equal(RigidbodyConstraints.None, Find("Truck4").GetComponent<Rigidbody>().constraints);
		Assert.False(Find("Truck4").GetComponent<Animator>().parameters["cement"]);
	}

	/// <summary>
	/// Two pours leave the level open; the third shows Fireworks1 one frame later.
	/// </summary>
	[Fact]
	public void CementLevelCompletesAfterThreePours () {
		Play(4);
		Pour(1);
		Pour(2);
		Assert.False(Shown("Fireworks1"));
		Pour(3);
		Wait(0.02f);
		Assert.True(Shown("Fireworks1"));
	}

	/// <summary>
	/// A second entry into an already poured point leaves the truck at x 5 and starts no pour.
	/// </summary>
	[Fact]
	public void CementPointPoursOnce () {
		Play(4);
		Pour(1);
		Find("Truck4").transform.position = new Vector3(5, 3, 0);
		Send("Truck4", "OnTriggerEnter", Find("CementPoint1"));
		Wait(3);
		Assert.Equal(5, Find("Truck4").transform.position.x);
		Assert.False(Shown("PourCamera"));
		Assert.False(Find("Truck4").GetComponent<Animator>().parameters["cement"]);
	}

	/// <summary>
	/// The Block trigger sets Down; only the Mixer trigger starts cement and completes the level.
	/// </summary>
	[Fact]
	public void MixerStartsAndCompletesTheLevel () {
		Play(5);
		Send("Block", "OnTriggerEnter", Find("Player"));
		Assert.True(Find("Block").GetComponent<Animator>().parameters["Down"]);
		Assert.False(Shown("Fireworks1"));
		Send("Mixer", "OnTriggerEnter", Find("Player"));
		Assert.True(Find("Mixer").GetComponent<Animator>().parameters["lvl5cement"]);
		Assert.True(Shown("MixerParticle"));
		Wait(0.02f);
		Assert.True(Shown("Fireworks1"));
	}

	/// <summary>
	/// A player-hidden sign reappears 0.5 s after a particle hit, with Up set. Sign266 does not
	/// finish the level, but Sign267 does.
	/// </summary>
	[Fact]
	public void SignsHideAndShowAgainAndTheLastCompletes () {
		Play(6);
		Send("Sign266", "OnTriggerEnter", Find("Player"));
		Assert.False(Find("Sign266").GetComponent<MeshRenderer>().enabled);
		Send("Sign266", "OnParticleCollision");
		Wait(0.4f);
		Assert.False(Find("Sign266").GetComponent<MeshRenderer>().enabled);
		Wait(0.1f);
		Assert.True(Find("Sign266").GetComponent<MeshRenderer>().enabled);
		Assert.True(Find("Sign266").GetComponent<Animator>().parameters["Up"]);
		Wait(1);
		Assert.False(Shown("Fireworks1"));
		Send("Sign267", "OnTriggerEnter", Find("Player"));
		Assert.False(Find("Sign267").GetComponent<MeshRenderer>().enabled);
		Wait(0.02f);
		Assert.True(Shown("Fireworks1"));
	}

	/// <summary>
	/// Completion slows time only at 12 s: timeScale is still 1 at 11.92 s and 0.5 at 12.12 s. On
	/// level 14, Sign268 hides itself and brings Traffic2.
	/// </summary>
	[Fact]
	public void TrafficComesAndTheLevelCompletesTwelveSecondsLater () {
		Play(7);
		Send("Sign267", "OnTriggerEnter", Find("Player"));
		Wait(0.02f);
		Assert.True(Shown("Traffic1") && Shown("RCCCanvas") && Shown("Fireworks1"));
		Wait(11.9f);
		Assert.Equal(1, Time.timeScale);
		Wait(0.2f);
		Assert.Equal(0.5f, Time.timeScale);
		Play(14);
		Send("Sign268", "OnTriggerEnter", Find("Player"));
		Wait(0.02f);
		Assert.False(Shown("Sign268"));
		Assert.True(Shown("Traffic2") && Shown("RCCCanvas"));
	}

	/// <summary>
	/// GameOver loads at 6 s. Because level 6 was the newest unlocked, UnlockedLevel becomes 7, and
	/// Next plays level 7 within 2.1 s.
	/// </summary>
	[Fact]
	public void CompletedNewestLevelUnlocksTheNextAndNextPlaysIt () {
		Play(6, 6);
		Send("Sign267", "OnTriggerEnter", Find("Player"));
		Wait(0.02f);
		Assert.Equal(0.5f, Time.timeScale);
		Assert.True(Shown("Fireworks2"));
		Wait(5.9f);
		Assert.Equal("GamePlay", Scene());
		Wait(0.2f);
		Assert.Equal("GameOver", Scene());
		Wait(0.02f);
		Assert.True(Shown("Completed") && Shown("NextButton"));
		Assert.Equal(7, PlayerPrefs.GetInt("UnlockedLevel"));
		Send("GameOver", "Next");
		Wait(2.1f);
		Assert.Equal(7, PlayerPrefs.GetInt("Level"));
		Assert.Equal("GamePlay", Scene());
	}

	/// <summary>
	/// 6 is below the unlocked 9, so the count stays 9.
	/// </summary>
	[Fact]
	public void ReplayedOlderLevelUnlocksNothing () {
		Play(6, 9);
		Send("Sign267", "OnTriggerEnter", Find("Player"));
		Wait(6.2f);
		Assert.True(Shown("Completed"));
		Assert.Equal(9, PlayerPrefs.GetInt("UnlockedLevel"));
	}

	/// <summary>
	/// A failure loads GameOver at 3 s, shows Failed, and leaves UnlockedLevel unchanged.
	/// </summary>
	[Fact]
	public void DeadZoneFailsTheLevel () {
		Play(1);
		Send("DeadZone", "OnTriggerEnter", Find("Player"));
		Wait(2.9f);
		Assert.Equal("GamePlay", Scene());
		Wait(0.2f);
		Assert.Equal("GameOver", Scene());
		Wait(0.02f);
		Assert.True(Shown("Failed") && !Shown("Completed"));
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevel"));
	}

	/// <summary>
	/// Pause sets timeScale to 0.0003 rather than 0 and logs a video ad. Restart reloads the scene
	/// at about 2 s, and Menu_Fun reaches Menu in 1.5 s.
	/// </summary>
	[Fact]
	public void PauseMenuPausesResumesRestartsAndLeaves () {
		Play(1);
		Send("GameManager", "Pause_Fun");
		Assert.True(Shown("Pause"));
		Assert.Equal(0.0003f, Time.timeScale);
		Assert.Contains("ad: video", log.ToString());
		Send("GameManager", "Resume_Fun");
		Assert.False(Shown("Pause"));
		Assert.Equal(1, Time.timeScale);
		GameObject before = Find("GameManager");
		Send("GameManager", "Restart_Fun");
		Wait(1.9f);
		// UnityEngine.Object converts to false once destroyed, so these two checks place the
		// reload between 1.9 s and 2.1 s.
		Assert.True(before);
		Wait(0.2f);
		Assert.False(before);
		Assert.Equal("GamePlay", Scene());
		Send("GameManager", "Menu_Fun");
		Wait(1.5f);
		Assert.Equal("Menu", Scene());
	}

	/// <summary>
	/// At 0.6 s one stone exists. At scale 0.0003, waiting 10 s is only 0.003 s of scaled time, so
	/// no stone spawns and the 3 s fail delay resumes only after Resume_Fun.
	/// </summary>
	[Fact]
	public void PauseHoldsEveryWaitUntilResume () {
		Play(1);
		Wait(0.6f);
		Send("DeadZone", "OnTriggerEnter", Find("Player"));
		Send("GameManager", "Pause_Fun");
		Wait(10);
		Assert.Equal(1, Count("Stone(Clone)"));
		Assert.Equal("GamePlay", Scene());
		Send("GameManager", "Resume_Fun");
		Wait(3.1f);
		Assert.Equal("GameOver", Scene());
	}

	/// <summary>
	/// Level 14 offers no Next. Restart replays level 14, and Main_Menu reaches Menu between 1.4 s
	/// and 1.6 s.
	/// </summary>
	[Fact]
	public void GameOverButtonsLeadBackAndNoNextAfterLevelFourteen () {
		Play(14, 14);
		Send("DeadZone", "OnTriggerEnter", Find("Player"));
		Wait(3.1f);
		Assert.False(Shown("NextButton"));
		Send("GameOver", "Restart");
		Wait(2.1f);
		Assert.Equal("GamePlay", Scene());
		Assert.True(Shown("Level14"));
		Send("DeadZone", "OnTriggerEnter", Find("Player"));
		Wait(3.1f);
		Send("GameOver", "Main_Menu");
		Wait(1.4f);
		Assert.Equal("GameOver", Scene());
		Wait(0.2f);
		Assert.Equal("Menu", Scene());
	}

	/// <summary>
	/// The camera keeps 10 ahead on x: with the truck at 50, it sits at 60.
	/// </summary>
	[Fact]
	public void CameraFollowsTheTruck () {
		Play(2);
		Find("Truck2").transform.position = new Vector3(50, 0, 0);
		Wait(0.02f);
		Assert.Equal(60, Find("Camera2").transform.position.x);
	}

	/// <summary>
	/// R reloads the scene: the old GameManager survives the first frame and is destroyed by the
	/// second.
	/// </summary>
	[Fact]
	public void RReloadsTheScene () {
		Play(1);
		GameObject before = Find("GameManager");
		PlayerLoop.Press(KeyCode.R);
		Wait(0.02f);
		Assert.True(before);
		Wait(0.02f);
		Assert.False(before);
		Assert.Equal("GamePlay", Scene());
	}

	/// <summary>
	/// The same ButtonClick handler name works on Canvas, GameManager and GameOver, and plays the
	/// AudioSource of the object passed in.
	/// </summary>
	[Fact]
	public void ButtonClickPlaysTheSoundOnEveryScreen () {
		PlayerLoop.Load(1);
		Send("Canvas", "ButtonClick", Find("Click"));
		Assert.True(Find("Click").GetComponent<AudioSource>().isPlaying);
		Play(1);
		Send("GameManager", "ButtonClick", Find("Click"));
		Assert.True(Find("Click").GetComponent<AudioSource>().isPlaying);
		Send("DeadZone", "OnTriggerEnter", Find("Player"));
		Wait(3.1f);
		Send("GameOver", "ButtonClick", Find("Click"));
		Assert.True(Find("Click").GetComponent<AudioSource>().isPlaying);
	}
}
