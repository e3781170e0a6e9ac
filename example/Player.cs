// Stands in for the Unity player: builds each scene's objects, runs the scripts' frames and takes
// the player's input from standard input, one command a line (see README.md).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Runs the game's scripts without the engine, one text command from standard input at a time,
// printing what each command returns. Load rebuilds the static GameObject.scene for a level and
// calls Start. Frame runs one Update and one FixedUpdate pass, then applies any level change a
// script queued during it. Scripts are reached only by reflection through Call. Input, PlayerPrefs
// and the other engine statics survive Load, so prefs and held keys carry across levels.
Player.Load(0);
string line;
// Quit is tested before reading, so no further line is consumed once a script quits.
while (!Application.quit && (line = Console.ReadLine()) != null) {
	Console.Write(Player.Do(line));
}

public static class Player
{
	static IEnumerable<MonoBehaviour> Scripts()
	{
		// ToList fixes the set of scripts before any of them runs, so a script deactivated during
		// a Call is still called in that Call.
		return GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
	}

	static void Call(string method, params object[] args)
	{
		foreach (MonoBehaviour script in Scripts()) {
			try {
				// NonPublic lets private methods such as a private Update be found; a script
				// without the method is skipped by the null check.
				script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
			} catch (TargetInvocationException e) {	// as Unity does, the error is logged and the game goes on
				Console.Error.WriteLine(e.InnerException);
			}
		}
	}

	static GameObject Add(string name, params Component[] parts)
	{
		GameObject g = new GameObject(name, parts);
		GameObject.scene.Add(g);
		return g;
	}

	static void Button(string name, params Component[] parts)
	{
		// The Text child is never added to the scene list, so GameObject.Find cannot reach it;
		// FindChild("Text") can.
		Add(name, parts).transform.children.Add(new GameObject("Text", new Text()).transform);
	}

	static Sprite Blank(string name) { return new Sprite { name = name }; }

	public static void Load(int level)
	{
		GameObject.scene.Clear();
		Application.loadedLevel = level;
		if (level == 0) {
			Add("menu", new menu_guimanagerscript { loadingbild = Blank("loading"), logoimage = Blank("logo"), helpscreenimage = Blank("help") });
			Button("button_inputselect");
			Add("button_setup", new CanvasGroup());
			Button("button_throttlezeroselect", new CanvasGroup());
			Button("button_deadzone", new CanvasGroup());
			foreach (string name in new[] { "quality_spinner", "joy_stick_left", "joy_stick_right", "button_desert", "button_island", "button_meadow" }) {
				Add(name, new Image());
			}
			Add("Image", new Image { sprite = Blank("logo") });
		}
		if (level == 1) {
			kontrollscript setup = new kontrollscript();
			for (int i = 0; i < setup.bild.Length; i++) {
				setup.bild[i] = Blank("bild" + i);
			}
			Add("setup", setup);
			Add("Image", new Image { sprite = setup.bild[0] });
			Add("Button");
			for (int i = 1; i <= 20; i++) {
				Add("Text" + i, new Text());
			}
		}
		if (level >= 2 && level <= 4) {
			// Both sticks sit on one object, left first; the touch command picks them by that
			// order.
			CNAbstractController left = new CNAbstractController(), right = new CNAbstractController();
			// The tests index these three AudioSources, in this order, as Sounds[0] to Sounds[2].
			GameObject drone = Add("drone", new Rigidbody(), new AudioSource(), new AudioSource(), new AudioSource(),
				new addforce { throttlerate = 40, yawrate = 3, cyclicrate = 5, selflevelling = 1, MovementJoystick = left, MovementJoystickright = right });
			drone.transform.position = new Vector3(0, 1, 0);
			Add("CNControlCamera", left, right);
			Add("Main Camera", new Camera(), new camera_lookat { target = drone.transform }).transform.position = new Vector3(0, 4, -10);
			Add("Ball", new Rigidbody(), new force { speed = 500 });
		}
		if (level == 5) {
			Add("serial", new serialscript());
			Add("Texten", new Text());
			Button("InputField");
		}
		if (level == 6) {
			Add("betaexpired", new betaexpiredscript());
		}
		Call("Start");
	}

	static void Frame()
	{
		foreach (Rigidbody body in GameObject.scene.SelectMany(g => g.components.OfType<Rigidbody>())) {
			// A Rigidbody here only accumulates, so zeroing it first makes force and torque hold
			// this frame's sums alone.
			body.force = body.torque = new Vector3();
		}
		Call("Update");
		Call("FixedUpdate");
		// Cleared after both passes, so a press makes GetKeyDown true for one frame, while GetKey
		// stays true until release.
		Input.pressed.Clear();
		// LoadLevel only queues the level, so every script finishes the frame on the old scene
		// before the new one is built.
		if (Application.levelToLoad >= 0) {
			Load(Application.levelToLoad);
			Application.levelToLoad = -1;
		}
	}

	// runs one command and returns what it prints
	public static string Do(string line)
	{
		// A blank line leaves w empty, which matches no case. A missing argument throws out of Do,
		// since Call catches only exceptions raised inside script methods.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		Func<int, float> f = i => float.Parse(w[i]);
		Func<KeyCode> key = () => Enum.Parse<KeyCode>(w[1], true);
		switch (w.FirstOrDefault()) {
			case "load": Load(int.Parse(w[1])); break;
			case "axis": Input.axes[w[1]] = f(2); break;
			case "touch":
				// "left" picks the first stick in scene order and any other word picks the second;
				// inactive objects are included.
				CNAbstractController stick = GameObject.scene.SelectMany(g => g.components.OfType<CNAbstractController>()).ElementAt(w[1] == "left" ? 0 : 1);
				stick.horizontal = f(2);
				stick.vertical = f(3);
				break;
			case "press": Input.held.Add(key()); Input.pressed.Add(key()); break;
			case "release": Input.held.Remove(key()); break;
			// The string[] becomes the params array itself, so each word is one argument: "click
			// inputselect" calls ClickButton("inputselect"), and a bare "click" passes none.
			case "click": Call("ClickButton", w.Skip(1).ToArray()); break;
			case "type":
				GameObject.Find("InputField").transform.FindChild("Text").GetComponent<Text>().text = string.Join(" ", w.Skip(1));
				Call("OnEnterserial");
				break;
			case "move": GameObject.Find("drone").transform.position = new Vector3(f(1), f(2), f(3)); break;
			// The setter wraps each angle, so "turn -20 0 0" stores (-20 % 360 + 360) % 360 = 340.
			case "turn": GameObject.Find("drone").transform.localEulerAngles = new Vector3(f(1), f(2), f(3)); break;
			case "hit":
				Collision collision = new Collision { relativeVelocity = new Vector3(f(1), f(2), f(3)) };
				Call("OnCollisionEnter", collision);
				Call("OnCollisionStay", collision);
				break;
			case "pref": PlayerPrefs.SetInt(w[1], int.Parse(w[2])); break;
			case "frames":
				for (int i = 0; i < int.Parse(w[1]) && !Application.quit; i++) {
					Frame();
				}
				break;
			case "show": return Show();
		}
		return "";
	}

	static string Show()
	{
		string s = "level " + Application.loadedLevel + "\nprefs" + string.Concat(PlayerPrefs.ints.Select(p => " " + p.Key + "=" + p.Value))
			+ "\nquality " + QualitySettings.GetQualityLevel() + "\n";
		foreach (GameObject g in GameObject.scene) {
			s += g.name + (g.activeSelf ? "" : " (inactive)") + "\n" + Describe(g, "  ");
		}
		return s;
	}

	static string Describe(GameObject g, string indent)
	{
		string s = "";
		Func<string, Vector3, string> where = (label, v) => v.Equals(new Vector3()) ? "" : indent + label + " " + v + "\n";
		foreach (Component c in g.components) {
			// Each listed type prints one line; other components, scripts among them, print
			// nothing. Escaping CR and LF keeps a multi-line label on one output line.
			s += c switch {
				Transform t => where("position", t.position) + where("localPosition", t.localPosition) + where("angles", t.localEulerAngles),
				Text x => indent + "text \"" + x.text?.Replace("\r", "\\r").Replace("\n", "\\n") + "\" color " + x.color + "\n",
				Image i => indent + "sprite " + i.sprite?.name + "\n",
				CanvasGroup cg => indent + "alpha " + cg.alpha + "\n",
				Rigidbody r => indent + "force " + r.force + " torque " + r.torque + " drag " + r.drag + " angularDrag " + r.angularDrag + "\n",
				AudioSource a => indent + "volume " + a.volume + " pitch " + a.pitch + (a.isPlaying ? " playing" : "") + "\n",
				Camera cam => indent + "fieldOfView " + cam.fieldOfView + "\n",
				_ => "",
			};
		}
		foreach (Transform child in g.transform.children) {
			s += indent + child.gameObject.name + "\n" + Describe(child.gameObject, indent + "  ");
		}
		return s;
	}
}
