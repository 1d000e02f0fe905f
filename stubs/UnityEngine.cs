// Stand-in for the Unity engine, not Unity: the members src/ calls, kept in memory. Nothing is drawn or heard;
// PlayerLoop.cs plays the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object obj) {
			return obj != null && !obj.destroyed;
		}

		public static void Destroy (Object obj) {
			// Only GameObjects are queued: a component passed here becomes null by the cast rather
			// than being removed, unlike Unity, which destroys just that component.
			PlayerLoop.doomed.Add(obj as GameObject);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject clone = Copy((GameObject)original, null);
			clone.name = original.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.localRotation = rotation;
			// The clone is always made active, unlike Unity, where cloning an inactive object
			// gives an inactive clone.
			clone.SetActive(true);
			return clone;
		}

		static GameObject Copy (GameObject original, Transform parent) {
			GameObject copy = new GameObject(original.name);
			copy.self = parent != null && original.self;
			copy.tag = original.tag;
			copy.transform.parent = parent;
			copy.transform.position = original.transform.position;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component part in original.components) {
				if (part is Transform) continue;
				// A shallow copy: fields that point into the original's hierarchy still point
				// there, unlike Unity, which redirects them to the matching objects of the clone.
				Component clone = (Component)part.MemberwiseClone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour script) {
					script.awoken = false;
					script.started = false;
				}
				copy.components.Add(clone);
			}
			foreach (Transform child in original.transform.children) {
				Copy(child.gameObject, copy.transform);
			}
			return copy;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform = new Transform();
		internal bool self = true;
		internal List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			transform.gameObject = this;
			components.Add(transform);
			PlayerLoop.objects.Add(this);
		}

		public bool activeSelf { get { return self; } }

		public bool activeInHierarchy {
			get { return self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			bool was = activeInHierarchy;
			self = value;
			if (!was && activeInHierarchy) {
				PlayerLoop.Wake(this);
			}
			// Deactivating calls no OnDisable, unlike Unity; only the coroutines of objects now
			// out of the hierarchy are stopped.
			if (was && !value) {
				PlayerLoop.Sleep();
			}
		}

		public T AddComponent<T> () where T : Component, new() {
			T part = new T();
			part.gameObject = this;
			components.Add(part);
			if (activeInHierarchy) {
				PlayerLoop.Wake(part);
			}
			return part;
		}

		public Component GetComponent (Type type) {
			foreach (Component part in components) {
				if (type.IsInstanceOfType(part)) return part;
			}
			return null;
		}

		public T GetComponent<T> () where T : Component {
			return (T)GetComponent(typeof(T));
		}

		public void SendMessage (string method) {
			SendMessage(method, null);
		}

		// A GameObject handed as the value reaches a method that takes a component as that object's component.
		public void SendMessage (string method, object value) {
			bool received = false;
			foreach (Component part in components.ToArray()) {
				received |= PlayerLoop.Call(part, method, value);
			}
			if (!received) Debug.Log("SendMessage " + method + " has no receiver!");
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void StartCoroutine (IEnumerator routine) {
			PlayerLoop.Begin(this, routine);
		}

		public void StopCoroutine (IEnumerator routine) {
			PlayerLoop.routines.RemoveAll(running => running.routine == routine);
		}

		public void Invoke (string method, float time) {
			InvokeRepeating(method, time, 0);
		}

		public void InvokeRepeating (string method, float time, float repeatRate) {
			PlayerLoop.timers.Add(new PlayerLoop.Timer { owner = this, method = method, at = PlayerLoop.now + time, repeat = repeatRate });
		}

		public void CancelInvoke (string method) {
			PlayerLoop.timers.RemoveAll(timer => timer.owner == this && timer.method == method);
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal List<Transform> children = new List<Transform>();
		Transform up;

		public Transform parent {
			get { return up; }
			set {
				if (up != null) up.children.Remove(this);
				up = value;
				if (up != null) up.children.Add(this);
			}
		}

		public Transform GetChild (int index) {
			return children[index];
		}

		public Vector3 forward {
			get {
				double x = localRotation.euler.x * Math.PI / 180, y = localRotation.euler.y * Math.PI / 180;
				return new Vector3((float)(Math.Sin(y) * Math.Cos(x)), (float)-Math.Sin(x), (float)(Math.Cos(y) * Math.Cos(x)));
			}
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	// Kept as its Euler angles, in degrees.
	public struct Quaternion {
		internal Vector3 euler;

		public static Quaternion identity { get { return new Quaternion(); } }

		public static Quaternion Euler (float x, float y, float z) {
			return new Quaternion { euler = new Vector3(x, y, z) };
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class Collider : Component {
	}

	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

	public enum ForceMode { Force }

	public class Rigidbody : Component {
		public RigidbodyConstraints constraints;
		public Vector3 force;

		public void AddForce (Vector3 force, ForceMode mode) {
			// Only the last force is stored and nothing moves, unlike Unity, which adds forces up
			// and moves the body in physics.
			this.force = force;
		}
	}

	public class Animator : Behaviour {
		public Dictionary<string, bool> parameters = new Dictionary<string, bool>();

		public void SetTrigger (string name) {
			parameters[name] = true;
		}

		public void SetBool (string name, bool value) {
			parameters[name] = value;
		}
	}

	public class MeshRenderer : Component {
		public bool enabled = true;
	}

	public class AudioSource : Behaviour {
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class HideInInspector : Attribute {
	}

	// In memory; where the start names a file, read from it at first use and written at each set, as key=value lines.
	public static class PlayerPrefs {
		public static string file;
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values () {
			if (values == null) {
				values = new Dictionary<string, string>();
				if (file != null && File.Exists(file)) {
					foreach (string line in File.ReadAllLines(file)) {
						int at = line.IndexOf('=');
						if (at > 0) values[line.Substring(0, at)] = line.Substring(at + 1);
					}
				}
			}
			return values;
		}

		static void Save () {
			if (file == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in values) {
				lines.Add(pair.Key + "=" + pair.Value);
			}
			File.WriteAllLines(file, lines);
		}

		public static int GetInt (string key) {
			int value;
			int.TryParse(GetString(key), out value);
			return value;
		}

		public static void SetInt (string key, int value) {
			SetString(key, value.ToString());
		}

		public static string GetString (string key) {
			string value;
			return Values().TryGetValue(key, out value) ? value : "";
		}

		public static void SetString (string key, string value) {
			Values()[key] = value;
			Save();
		}

		public static void DeleteAll () {
			Values().Clear();
			Save();
		}
	}

	public static class Time {
		public static float timeScale = 1;
	}

	public enum KeyCode { None, Escape, R }

	public static class Input {
		public static bool GetKeyDown (KeyCode key) {
			// One key per frame: a pressed key is down in the frame after Press and up in the
			// frame after that, unlike Unity, which tracks every key separately and reports up on
			// release.
			return PlayerLoop.down == key;
		}

		public static bool GetKeyUp (KeyCode key) {
			return PlayerLoop.up == key;
		}
	}

	public static class Application {
		public static void OpenURL (string url) {
			Console.WriteLine("open " + url);
		}

		public static void Quit () {
			Console.WriteLine("quit");
			PlayerLoop.quit = true;
		}
	}

	public enum ScreenOrientation { Portrait, LandscapeLeft }

	public static class Screen {
		public static ScreenOrientation orientation;
	}

	public static class Debug {
		public static void Log (object message) {
			Console.Error.WriteLine(message);
		}
	}

	public static class Random {
		static System.Random dice = new System.Random();

		public static int Range (int min, int max) {
			return dice.Next(min, max);
		}
	}

	public static class Mathf {
		public static float Lerp (float a, float b, float t) {
			return a + (b - a) * Math.Clamp(t, 0, 1);
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
	}

	public class Button : Component {
		public bool interactable = true;
	}

	public class Image : Component {
		public Color color;
	}
}

namespace UnityEngine.SceneManagement {

	public struct Scene {
		public string name;
		public int buildIndex;
	}

	// A scene loads at the end of the frame.
	public static class SceneManager {
		public static void LoadScene (string sceneName) {
			LoadScene(PlayerLoop.scenes.IndexOf(sceneName));
		}

		public static void LoadScene (int sceneBuildIndex) {
			PlayerLoop.next = sceneBuildIndex;
		}

		public static Scene GetActiveScene () {
			return PlayerLoop.scene;
		}
	}
}
