// The example: plays the host's part on the engine stand-in. It loads mainMenu on a 1280x720 Android
// screen, then takes one command a line from standard input until input ends or the game quits.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Example {
	// Each command with the count of words it takes.
	static readonly Dictionary<string, int> commands = new Dictionary<string, int> {
		{ "scene", 1 }, { "tap", 2 }, { "hold", 3 }, { "key", 1 }, { "axis", 2 }, { "trigger", 2 },
		{ "collide", 3 }, { "wheels", 4 }, { "frames", 1 }, { "pref", 2 }, { "prefs", 0 }, { "screen", 0 },
	};

	public static void Main () {
		Start ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Command (line);
	}

	public static void Start () {
		Screen.width = 1280;
		Screen.height = 720;
		Application.platform = RuntimePlatform.Android;
		Engine.makeScene = Scenes.Make;
		Engine.Load ("mainMenu");
	}

	public static void Command (string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		int count;
		if (!commands.TryGetValue (words[0], out count)) {
			Console.WriteLine ("unknown command: " + line);
			return;
		}
		if (words.Length <= count) {
			Console.WriteLine ("missing words: " + line);
			return;
		}
		try {
			Run (words);
		} catch (FormatException) {
			Console.WriteLine ("not a number: " + line);
		}
	}

	static void Run (string[] words) {
		switch (words[0]) {
		case "scene":
			if (Scenes.names.Contains (words[1]))
				Engine.Load (words[1]);
			else
				Console.WriteLine ("no scene " + words[1]);
			break;
		case "tap":
			Hold (Number (words[1]), Number (words[2]), 1);
			break;
		case "hold":
			Hold (Number (words[1]), Number (words[2]), (int)Number (words[3]));
			break;
		case "key":
			Input.keys.Add (words[1]);
			Engine.Frame ();
			Input.keys.Clear ();
			break;
		case "axis":
			Input.axes[words[1]] = Number (words[2]);
			break;
		case "trigger":
			Touch (words[1], words[2], "OnTriggerEnter", (other, self) => other);
			break;
		case "collide":
			float speed = Number (words[3]);
			Touch (words[1], words[2], "OnCollisionEnter", (other, self) => new Collision {
				relativeVelocity = new Vector3 (0, 0, speed),
				contacts = new[] { new ContactPoint { point = (other.transform.position + self.transform.position) / 2 } },
			});
			break;
		case "wheels":
			Wheels (words[1], Number (words[2]), Number (words[3]), Number (words[4]));
			break;
		case "frames":
			for (int i = (int)Number (words[1]); i > 0; i--)
				Engine.Frame ();
			break;
		case "pref":
			PlayerPrefs.SetString (words[1], words[2]);
			break;
		case "prefs":
			foreach (KeyValuePair<string, string> pref in PlayerPrefs.saved)
				Console.WriteLine (pref.Key + " = " + pref.Value);
			break;
		case "screen":
			ShowScreen ();
			break;
		}
	}

	static float Number (string word) { return float.Parse (word, CultureInfo.InvariantCulture); }

	// A touch at x, y held for that many frames: it begins, then stays.
	static void Hold (float x, float y, int frames) {
		for (int i = 0; i < frames; i++) {
			Input.touches = new[] { new Touch { position = new Vector2 (x, y), phase = i == 0 ? TouchPhase.Began : TouchPhase.Stationary } };
			Engine.Frame ();
		}
		Input.touches = new Touch[0];
	}

	// Each object gets the message with what sent makes of the other's collider and its own, then one frame runs.
	static void Touch (string first, string second, string message, Func<Collider, Collider, object> sent) {
		Collider a = Named<Collider> (first), b = Named<Collider> (second);
		if (!a || !b) {
			Console.WriteLine ("no object with a collider named " + (a ? second : first));
			return;
		}
		a.gameObject.SendMessage (message, sent (b, a));
		b.gameObject.SendMessage (message, sent (a, b));
		Engine.Frame ();
	}

	// The T of the active object of that name, else null.
	static T Named<T> (string name) where T : Component {
		GameObject named = GameObject.Find (name);
		return named ? named.GetComponent<T> () : null;
	}

	// Every wheel of the car turns at rpm and slips so on the ground, until set again.
	static void Wheels (string name, float rpm, float forward, float sideways) {
		CarControl car = Named<CarControl> (name);
		if (!car) {
			Console.WriteLine ("no car named " + name);
			return;
		}
		foreach (WheelCollider wheel in car.wColAll) {
			wheel.rpm = rpm;
			wheel.groundHit = new WheelHit { forwardSlip = forward, sidewaysSlip = sideways };
		}
	}

	static void ShowScreen () {
		foreach (GameObject shown in Engine.scene) {
			GUITexture texture = shown.GetComponent<GUITexture> ();
			GUIText text = shown.GetComponent<GUIText> ();
			if (!shown.activeSelf)
				continue;
			if (texture && texture.pixelInset.width != 0 && texture.pixelInset.height != 0)
				Console.WriteLine ("texture " + shown.name + " " + texture.GetScreenRect ());
			if (text)
				Console.WriteLine ("text " + shown.name + ": " + text.text);
			ParticleEmitter particles = shown.GetComponent<ParticleEmitter> ();
			if (particles && particles.maxSize > 0)
				Console.WriteLine ("particles " + shown.name + " " + particles.maxSize);
		}
		foreach (string drawn in GUI.drawn)
			Console.WriteLine (drawn);
	}
}
