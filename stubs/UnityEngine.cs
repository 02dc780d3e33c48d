// Stand-in for the Unity engine, which is not rebuilt: the members that the scripts call, plain but
// working. The example host builds the scene, advances Time and sends the engine's messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		string object_name;
		public bool destroyed;
		public virtual string name { get { return object_name; } set { object_name = value; } }
		public static implicit operator bool(Object o) { return o != null && !o.destroyed && !(o is Component c && c.gameObject.destroyed); }
		/// <summary>
		/// Marks the object and drops it from the list at once, where Unity destroys at the end of
		/// the current frame.
		/// </summary>
		public static void Destroy(Object o) { o.destroyed = true; GameObject.all.Remove(o as GameObject); }
		public static void DontDestroyOnLoad(Object o) { ((GameObject)o).keep = true; }
	}

	public class GameObject : Object {
		// every object of the loaded scene; keep: kept through LoadLevel; awake: the host has sent Awake
		public static List<GameObject> all = new List<GameObject>();
		public List<Component> components = new List<Component>();
		public Transform transform;
		public bool keep, awake;
		public bool activeSelf { get; private set; } = true;
		public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); all.Add(this); }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { activeSelf = value; }
		public T AddComponent<T>() where T : Component, new() { T c = new T(); c.gameObject = this; components.Add(c); return c; }
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public static GameObject Find(string name) { return all.Find(g => g.name == name && g.activeInHierarchy); }
		/// <summary>
		/// Calls the method on every component that has it, MonoBehaviour or not, and does nothing
		/// when none has it, where Unity by default logs an error.
		/// </summary>
		public void SendMessage(string method, object value = null) {
			foreach (Component c in components.ToArray()) {
				MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				if (m != null) m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
	}

	public class MonoBehaviour : Component {
		/// <summary>
		/// Runs the whole routine at once, ignoring what it yields, where Unity spreads it over
		/// frames.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) { while (routine.MoveNext()) { } }
	}

	// positions are world positions; moving a transform moves its children along
	public class Transform : Component {
		Vector3 world_position;
		List<Transform> children = new List<Transform>();
		public Transform parent;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 position {
			get { return world_position; }
			set { foreach (Transform c in children) c.position += value - world_position; world_position = value; }
		}
		public void SetParent(Transform p) { parent = p; p.children.Add(this); }
		public void Rotate(float x, float y, float z) { rotation.eulerAngles += new Vector3(x, y, z); }
		public void LookAt(Transform target) {
			Vector3 d = target.position - position;
			rotation = Quaternion.Euler(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg, MathF.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}
	}

	public class Collider : Component { }
	public class Camera : Component { public float farClipPlane = 1000; }
	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class AudioSource : Component {
		public AudioClip clip;
		public void Play() { Debug.Log("Sound " + clip.name); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static float Distance(Vector3 a, Vector3 b) { Vector3 d = a - b; return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01(t); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	// a rotation held as its Euler angles in degrees
	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
	}

	public static class Mathf {
		public const float Deg2Rad = MathF.PI / 180, Rad2Deg = 180 / MathF.PI;
		public static float Sin(float f) { return MathF.Sin(f); }
		public static float Cos(float f) { return MathF.Cos(f); }
		public static float Clamp01(float t) { return t < 0 ? 0 : t > 1 ? 1 : t; }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float LerpAngle(float a, float b, float t) { return a + (((b - a) % 360 + 540) % 360 - 180) * Clamp01(t); }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public static class Time { public static float time, deltaTime; }

	public static class Debug { public static void Log(object message) { Console.WriteLine(message); } }

	// kept as "key<TAB>value" lines in file on Save; setting file reads that file again
	public static class PlayerPrefs {
		static string path = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs;
		public static string file { get { return path; } set { path = value; prefs = null; } }
		static Dictionary<string, string> Prefs { get { return prefs ??= File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>(); } }
		public static int GetInt(string key, int value = 0) { return Prefs.TryGetValue(key, out string s) ? int.Parse(s) : value; }
		public static void SetInt(string key, int value) { Prefs[key] = value.ToString(); }
		public static void SetString(string key, string value) { Prefs[key] = value; }
		/// <summary>
		/// Writes only when called, where Unity also writes the preferences when the application
		/// quits.
		/// </summary>
		public static void Save() { File.WriteAllLines(path, Prefs.Select(p => p.Key + "\t" + p.Value)); }
	}

	public static class Application {
		public static int loadedLevel;
		public static bool quit;
		public static Action<int> load; // the host's scene loader
		public static void Quit() { quit = true; }
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
		public static void LoadLevel(int level) {
			foreach (GameObject g in GameObject.all.ToArray()) if (!g.keep) Object.Destroy(g);
			loadedLevel = level;
			load(level);
		}
	}

	public static class QualitySettings {
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { Debug.Log("Quality level " + index); }
	}

	/// <summary>
	/// The machine name, not a per-device identifier as in Unity.
	/// </summary>
	public static class SystemInfo { public static string deviceUniqueIdentifier { get { return Environment.MachineName; } } }

	// sends its GET at once and waits for the answer
	public class WWW {
		static HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
		public string text, error;
		/// <summary>
		/// Blocks in the constructor until the answer or a 5 s timeout, where Unity's WWW returns
		/// at once and is waited on by yielding it or polling isDone.
		/// </summary>
		public WWW(string url) {
			try { text = client.GetStringAsync(url).Result; }
			catch (Exception e) { error = e.GetBaseException().Message; Debug.Log("WWW " + url + ": " + error); }
		}
	}
}
