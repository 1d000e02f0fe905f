/*
 * Turns each console line into one step of the player loop until input ends or Application.Quit
 * sets PlayerLoop.quit: "wait S" plays S seconds of frames, "key K" queues a KeyCode for the next
 * frame, "send" calls SendMessage on an active object, and "show" prints the scene and its active
 * objects. Scenes must be registered before Load, which runs a builder by its build index.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

// The player's part: loads scene 0, then plays what a person types, one command a line.
public static class Program {

	public static void Main () {
		// Saved values are read back from this file at first use, so they carry over to the next
		// run.
		PlayerPrefs.file = "PlayerPrefs.txt";
		Scenes.Register();
		PlayerLoop.Load(0);
		string line;
		while (!PlayerLoop.quit && (line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			float seconds;
			KeyCode key;
			if (words.Length == 0) continue;
			// Parsing with the invariant culture makes "wait 0.5" mean half a second, 25 frames of
			// 0.02 s, under any locale; a bad number falls through to the unknown-command message.
			if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
				PlayerLoop.Run(seconds);
			} else if (words[0] == "key" && words.Length == 2 && Enum.TryParse(words[1], out key)) {
				PlayerLoop.Press(key);
			} else if (words[0] == "send" && (words.Length == 3 || words.Length == 4)) {
				Send(words);
			} else if (words[0] == "show" && words.Length == 1) {
				Show();
			} else {
				Console.WriteLine("unknown command: " + line);
			}
		}
	}

	// ARG: a number, or another object, handed on as its component of the type the method takes.
	static void Send (string[] words) {
		GameObject target = PlayerLoop.Find(words[1]);
		int number;
		if (!target) {
			Console.WriteLine("no active object " + words[1]);
		} else if (words.Length == 3) {
			target.SendMessage(words[2]);
		} else if (int.TryParse(words[3], out number)) {
			target.SendMessage(words[2], number);
		} else if (PlayerLoop.Find(words[3])) {
			target.SendMessage(words[2], PlayerLoop.Find(words[3]));
		} else {
			Console.WriteLine("no active object " + words[3]);
		}
	}

	static void Show () {
		Console.WriteLine("scene " + PlayerLoop.scene.name + ", timeScale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
		foreach (GameObject shown in PlayerLoop.objects) {
			Text text = shown.GetComponent<Text>();
			if (shown.activeInHierarchy) Console.WriteLine("  " + shown.name + (text ? ": " + text.text : ""));
		}
	}
}
