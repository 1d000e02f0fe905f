using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job of ../shared/JOBS.md played through the scenes that example/ builds, as the start plays them.
public class JobTests {
	StringWriter output = new StringWriter();
	StringWriter log = new StringWriter();

	static JobTests () {
		Scenes.Register();
	}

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

	static bool Shown (string name) {
		return PlayerLoop.Find(name) != null;
	}

	static void Send (string name, string method, object value = null) {
		Find(name).SendMessage(method, value);
	}

	static void Wait (float seconds) {
		PlayerLoop.Run(seconds);
	}

	static string Scene () {
		return PlayerLoop.scene.name;
	}

	static void Play (int level, int unlocked = 1) {
		PlayerPrefs.SetInt("Level", level);
		PlayerPrefs.SetInt("UnlockedLevel", unlocked);
		PlayerLoop.Load(2);
		Wait(0.04f);
	}

	static void Showroom () {
		PlayerLoop.Load(1);
		Send("Canvas", "Play");
		Wait(1.5f);
	}

	static void LevelSelect () {
		Showroom();
		Send("Vehicle", "Next");
		Wait(1.5f);
	}

	static int Count (string name) {
		int count = 0;
		foreach (GameObject each in PlayerLoop.objects) {
			if (each.name == name) count++;
		}
		return count;
	}

	[Fact]
	public void SplashLoadsTheMenuFiveSecondsLater () {
		PlayerLoop.Load(0);
		Wait(5);
		Assert.Equal("Splash", Scene());
		Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
		Wait(0.1f);
		Assert.Equal("Menu", Scene());
	}
}
