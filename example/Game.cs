// The example host: does the engine's part. It loads the scene, sends the engine's messages and turns
// typed lines (README.md) into the player's input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The three fields carry objects from Build to Mission and Property, so Build assigns saves, gui
/// and msg before it calls those helpers.
/// </summary>
public class Game {
	/// <summary>
	/// Public and non-public, so private handlers such as Awake or Update are found.
	/// </summary>
	const BindingFlags Methods = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

	public Game() {
		Application.quit = false;
		// LoadLevel calls this after destroying every object not marked keep, so each load
		// rebuilds and wakes the scene.
		Application.load = level => { Scene.Build(); Wake(); };
		Application.LoadLevel(0);
	}

	static void Main() {
		Game game = new Game();
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null) {
			try { game.Run(line); }
			catch (Exception e) { Console.WriteLine("Error: " + e.GetBaseException().Message); }
		}
	}

	/// <summary>
	/// Also finds inactive objects, unlike GameObject.Find; with duplicate names the first created
	/// wins, and an unknown name gives null.
	/// </summary>
	public static GameObject Obj(string name) { return GameObject.all.Find(g => g.name == name); }

	// Awake and OnEnable, then Start, for the active objects that have not had them
	void Wake() {
		// Copied first because handlers may create or destroy objects; an inactive object stays
		// unwoken until a later Wake finds it active.
		List<GameObject> woken = GameObject.all.Where(g => g.activeInHierarchy && !g.awake).ToList();
		foreach (GameObject g in woken) {
			g.awake = true;
			g.SendMessage("Awake");
			if (g) g.SendMessage("OnEnable");
		}
		// Start follows only once every new object has had Awake, skipping any destroyed or turned
		// off meanwhile.
		foreach (GameObject g in woken) if (g && g.activeInHierarchy) g.SendMessage("Start");
	}

	void Send_all(string message) {
		foreach (GameObject g in GameObject.all.ToList()) if (g && g.activeInHierarchy) g.SendMessage(message);
	}

	public void Frame(int n = 1) {
		for (int i = 0; i < n; i++) {
			// A fixed 0.05 s step, so frame 200 advances Time.time by 10 s.
			Time.deltaTime = 0.05f;
			Time.time += Time.deltaTime;
			Wake();
			Send_all("Update");
			Send_all("LateUpdate");
		}
	}

	static object Value(string text, Type type) {
		// Other types go through the invariant culture, so "0.5" is a float in every locale and
		// "true" a bool; text that does not convert throws and Main prints it.
		return type == typeof(GameObject) ? Obj(text) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	public void Run(string line) {
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		if (w[0] == "frame") { Frame(w.Length > 1 ? int.Parse(w[1]) : 1); return; }
		if (w[0] == "show") { Show(); return; }
		if (w[0] == "push") {
			// Words split at the first '=': "actioninfo=a=b" maps actioninfo to a=b, a word
			// without '=' maps to "" and a repeated key throws.
			NativeGCM.Instance().Push(w.Skip(1).Select(p => p.Split('=', 2)).ToDictionary(p => p[0], p => p.Length > 1 ? p[1] : ""));
			return;
		}
		bool verb = new[] { "enter", "exit", "on", "off", "set" }.Contains(w[0]);
		GameObject g = verb && w.Length > 1 ? Obj(w[1]) : Obj(w[0]);
		if (!g || (!verb && w.Length < 2)) { Console.WriteLine("Unknown object or command: " + line); return; }
		switch (w[0]) {
		case "enter": g.SendMessage("OnTriggerEnter", Obj("Police").GetComponent<Collider>()); break;
		case "exit": g.SendMessage("OnTriggerExit", Obj("Police").GetComponent<Collider>()); break;
		case "on": g.SetActive(true); break;
		case "off": g.SetActive(false); break;
		case "set":
			Component c = g.components.Find(x => x.GetType().GetField(w[2]) != null);
			FieldInfo f = c?.GetType().GetField(w[2]);
			if (f == null) { Console.WriteLine(g.name + " has no field " + w[2]); return; }
			f.SetValue(c, Value(w[3], f.FieldType));
			break;
		default:
			// The first matching method's parameter type decides how w[2] is converted;
			// SendMessage then calls that name on every component of the object.
			MethodInfo m = g.components.Select(c => c.GetType().GetMethod(w[1], Methods)).FirstOrDefault(x => x != null);
			if (m == null) { Console.WriteLine(g.name + " has no method " + w[1]); return; }
			ParameterInfo[] p = m.GetParameters();
			g.SendMessage(w[1], p.Length == 0 ? null : Value(w[2], p[0].ParameterType));
			break;
		}
		// Objects turned on by the line get Awake and Start before any frame.
		Wake();
	}

	// each active object with its position, its scale where it is not 1, its label text or sprite colour
	void Show() {
		foreach (GameObject g in GameObject.all.Where(g => g.activeInHierarchy)) {
			UILabel label = g.GetComponent<UILabel>();
			UISprite sprite = g.GetComponent<UISprite>();
			Vector3 scale = g.transform.localScale;
			Console.WriteLine(g.name + " " + g.transform.position + (scale.x != 1 ? " scale " + scale : "")
				+ (label ? " \"" + label.text + "\"" : "") + (sprite ? " " + sprite.color : ""));
		}
	}
}
