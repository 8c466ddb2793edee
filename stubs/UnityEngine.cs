// Stand-in for the Unity engine, which is not rebuilt here: only what the scripts, the example
// and the tests call, so that the scripts run as plain .NET code.
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {

	public class Component {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}
	}

	public class MonoBehaviour : Component {
	}

	public class GameObject {
		// The objects of the loaded scene.
		internal static List<GameObject> scene = new List<GameObject> ();

		public string name;
		public Transform transform = new Transform ();
		public bool activeSelf = true;
		List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			scene.Add (this);
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T GetComponent<T> () where T : Component {
			return (T) components.Find (c => c is T);
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		// Like the engine, sees active objects only.
		public static GameObject Find (string name) {
			return scene.Find (g => g.activeSelf && g.name == name);
		}

		// Calls the method of that name, private or not, on each component that has one.
		public void SendMessage (string methodName) {
			foreach (Component component in components.ToArray ()) {
				MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null) {
					method.Invoke (component, null);
				}
			}
		}
	}

	public class Transform {
		public Vector3 position;
		public Vector3 eulerAngles;

		public void Rotate (Vector3 angles) {
			eulerAngles += angles;
		}

		public void Rotate (float x, float y, float z) {
			Rotate (new Vector3 (x, y, z));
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
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public override string ToString () {
			return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Vector2 {
		public float x, y;

		public static Vector2 zero {
			get { return new Vector2 (); }
		}
	}

	// Keys and values in one store of strings, kept in PlayerPrefs.txt by Save.
	public static class PlayerPrefs {
		const string path = "PlayerPrefs.txt";
		static Dictionary<string, string> store;

		static Dictionary<string, string> Store {
			get {
				if (store == null) {
					store = new Dictionary<string, string> ();
					if (File.Exists (path)) {
						foreach (string line in File.ReadAllLines (path)) {
							string[] pair = line.Split ('=', 2);
							if (pair.Length == 2) {
								store[pair[0]] = pair[1];
							}
						}
					}
				}
				return store;
			}
		}

		public static void SetString (string key, string value) {
			Store[key] = value;
		}

		public static string GetString (string key) {
			string value;
			return Store.TryGetValue (key, out value) ? value : "";
		}

		public static void SetInt (string key, int value) {
			SetString (key, value.ToString ());
		}

		public static int GetInt (string key) {
			int value;
			return int.TryParse (GetString (key), out value) ? value : 0;
		}

		public static void DeleteAll () {
			Store.Clear ();
		}

		public static void Save () {
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, string> pair in Store) {
				lines.Add (pair.Key + "=" + pair.Value);
			}
			File.WriteAllLines (path, lines);
		}
	}

	public static class Random {
		static System.Random random = new System.Random ();

		// The maximum is left out.
		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	public static class Time {
		// Set by the host before each frame.
		public static float deltaTime;
	}

	public static class Application {
		public static string loadedLevelName;

		// Drops the objects of the scene loaded before; the host builds the new one.
		public static void LoadLevel (string name) {
			loadedLevelName = name;
			GameObject.scene.Clear ();
		}
	}

	// Blank placeholder for the missing art.
	public class Texture2D {
	}
}
