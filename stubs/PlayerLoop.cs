// Stand-in for the Unity player's loop: the start registers the scenes' builders in build order, loads one,
// plays frames of 0.02 s, presses keys and reads the scene's objects. Each frame: Start, Update, invokes,
// coroutines, then what was destroyed leaves and a scene asked for loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	public static class PlayerLoop {
		public const double frame = 0.02;
		public static List<GameObject> objects = new List<GameObject>();
		public static Scene scene;
		public static bool quit;

		internal class Timer {
			public MonoBehaviour owner;
			public string method;
			public double at;
			public float repeat;
		}

		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator routine;
			public double at;
		}

		internal static List<string> scenes = new List<string>();
		internal static List<GameObject> doomed = new List<GameObject>();
		internal static List<Timer> timers = new List<Timer>();
		internal static List<Routine> routines = new List<Routine>();
		internal static double now;
		internal static int next = -1;
		internal static KeyCode down, up;
		static KeyCode pressed;
		static List<Action> builders = new List<Action>();
		static bool loading;

		public static void Register (string name, Action build) {
			scenes.Add(name);
			builders.Add(build);
		}

		// Every object of the scene that is loaded is destroyed; statics keep their value.
		public static void Load (int index) {
			foreach (GameObject old in objects) {
				old.destroyed = true;
			}
			objects.Clear();
			doomed.Clear();
			timers.Clear();
			routines.Clear();
			next = -1;
			scene = new Scene { name = scenes[index], buildIndex = index };
			Console.WriteLine("scene " + scene.name);
			loading = true;
			builders[index]();
			loading = false;
			foreach (GameObject root in objects.ToArray()) {
				if (root.transform.parent == null && root.activeSelf) Wake(root);
			}
		}

		public static GameObject Find (string name) {
			foreach (GameObject found in objects) {
				if (found.name == name && found.activeInHierarchy) return found;
			}
			return null;
		}

		public static void Press (KeyCode key) {
			pressed = key;
		}

		public static void Run (float seconds) {
			for (int i = 0; i < Math.Round(seconds / frame) && !quit; i++) {
				Frame();
			}
		}

		public static void Frame () {
			now += frame * Time.timeScale;
			up = down;
			down = pressed;
			pressed = KeyCode.None;
			Routine[] waiting = routines.ToArray();
			List<MonoBehaviour> scripts = Scripts();
			foreach (MonoBehaviour script in scripts) {
				if (Live(script) && !script.started) {
					script.started = true;
					Call(script, "Start", null);
				}
			}
			foreach (MonoBehaviour script in scripts) {
				if (Live(script) && script.started) Call(script, "Update", null);
			}
			foreach (Timer timer in timers.ToArray()) {
				if (timer.at > now + 1e-9 || !timers.Contains(timer)) continue;
				if (timer.repeat > 0) timer.at += timer.repeat;
				else timers.Remove(timer);
				Call(timer.owner, timer.method, null);
			}
			foreach (Routine routine in waiting) {
				if (routine.at <= now + 1e-9 && routines.Contains(routine)) Step(routine);
			}
			foreach (GameObject gone in doomed.ToArray()) {
				Kill(gone);
			}
			doomed.Clear();
			if (next >= 0) Load(next);
		}

		static List<MonoBehaviour> Scripts () {
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject each in objects) {
				foreach (Component part in each.components) {
					if (part is MonoBehaviour script) scripts.Add(script);
				}
			}
			return scripts;
		}

		static bool Live (MonoBehaviour script) {
			return script.enabled && script.gameObject.activeInHierarchy && !script.gameObject.destroyed;
		}

		static void Kill (GameObject gone) {
			gone.destroyed = true;
			gone.transform.parent = null;
			objects.Remove(gone);
			timers.RemoveAll(timer => timer.owner.gameObject == gone);
			routines.RemoveAll(routine => routine.owner.gameObject == gone);
			foreach (Transform child in gone.transform.children.ToArray()) {
				Kill(child.gameObject);
			}
		}

		// Awake once, then OnEnable, for each script on an object that has become active, and on its active children.
		internal static void Wake (GameObject woken) {
			if (loading) return;
			foreach (Component part in woken.components.ToArray()) {
				Wake(part);
			}
			foreach (Transform child in woken.transform.children.ToArray()) {
				if (child.gameObject.activeSelf) Wake(child.gameObject);
			}
		}

		internal static void Wake (Component part) {
			MonoBehaviour script = part as MonoBehaviour;
			if (loading || script == null) return;
			if (!script.awoken) {
				script.awoken = true;
				Call(script, "Awake", null);
			}
			if (script.enabled) Call(script, "OnEnable", null);
		}

		// Coroutines end when their object leaves the hierarchy.
		internal static void Sleep () {
			routines.RemoveAll(routine => !routine.owner.gameObject.activeInHierarchy);
		}

		internal static void Begin (MonoBehaviour owner, IEnumerator routine) {
			Routine started = new Routine { owner = owner, routine = routine };
			routines.Add(started);
			Step(started);
		}

		static void Step (Routine routine) {
			if (!routine.routine.MoveNext()) {
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.routine.Current as WaitForSeconds;
			routine.at = now + (wait != null ? wait.seconds : 0);
		}

		internal static bool Call (Component part, string method, object value) {
			MethodInfo info = part.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info == null) return false;
			object[] args = null;
			ParameterInfo[] parameters = info.GetParameters();
			if (parameters.Length == 1) {
				Type type = parameters[0].ParameterType;
				GameObject other = value as GameObject;
				// A GameObject value reaching a parameter of a Component type is replaced by that
				// object's component of the parameter's type, or null if it has none; Unity's
				// SendMessage passes the value unchanged.
				args = new object[] { other != null && typeof(Component).IsAssignableFrom(type) ? other.GetComponent(type) : value };
			}
			info.Invoke(part, BindingFlags.DoNotWrapExceptions, null, args, null);
			return true;
		}
	}
}
