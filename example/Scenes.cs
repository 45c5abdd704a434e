// The game's scenes, which in Unity are engine data: each is made here in code, with every field the
// scripts use set. GUITextures sit at the viewport centre, GUIStyles are named after their field.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scenes {
	public static readonly List<string> names = new List<string> { "mainMenu", "championship", "selectDivision", "garage", "race" };

	// Where the race's cars start, by their order from the player's car: the second starts behind it.
	static readonly Vector3[] grid = { new Vector3 (0, 0, 0), new Vector3 (0, 0, -10), new Vector3 (5, 0, 5), new Vector3 (-5, 0, 5), new Vector3 (5, 0, -5) };

	/// <summary>
	/// Engine.Load calls this through makeScene once it has cleared the scene, so the objects made
	/// here are the whole new scene. A name that matches no case makes only the audio object.
	/// </summary>
	public static void Make (string name) {
		switch (name) {
		case "mainMenu":
			Fill (Add<mainMenuScript> ("mainMenuScript"));
			Fill (Add<social> ("social"));
			Fill (Add<graphic> ("graphic"));
			Music ();
			break;
		case "championship":
			Fill (Add<champMainScript> ("champMainScript"));
			break;
		case "selectDivision":
			selectDivisionScript division = Add<selectDivisionScript> ("selectDivisionScript");
			Fill (division);
			// The loading effect starts inactive, so GameObject.Find misses it and no frame sends
			// it messages until a script activates it.
			division.loadingEffect = new GameObject ("loadingEffect");
			division.loadingEffect.SetActive (false);
			break;
		case "garage":
			socialGarag garage = Add<socialGarag> ("socialGarag");
			Fill (garage);
			// Fill sets only fields whose type is exactly GUIStyle, GUITexture or GUIText, so this
			// array of styles is set by hand.
			garage.social = new[] { Style ("social[0]"), Style ("social[1]"), Style ("social[2]") };
			garage.money = 100;
			Music ();
			break;
		case "race":
			Race ();
			break;
		}
		Add<audio> ("audio");
	}

	/// <summary>
	/// The GameObject constructor puts the object into Engine.scene, so every part made here takes
	/// part in the next frame, whose first pass calls its Start.
	/// </summary>
	static T Add<T> (string name) where T : Component, new () { return new GameObject (name).AddComponent<T> (); }

	static GUIStyle Style (string name) { return new GUIStyle { name = name }; }

	// Sets the script's GUIStyle, GUITexture and GUIText fields; textures and texts of one name are shared.
	static void Fill (MonoBehaviour script) {
		// GetFields with no flags lists only public fields, so a private GUIStyle, GUITexture or
		// GUIText field stays null.
		foreach (FieldInfo field in script.GetType ().GetFields ()) {
			if (field.FieldType == typeof (GUIStyle))
				field.SetValue (script, Style (field.Name));
			if (field.FieldType == typeof (GUITexture))
				field.SetValue (script, Shown<GUITexture> (field.Name));
			if (field.FieldType == typeof (GUIText))
				field.SetValue (script, Shown<GUIText> (field.Name));
		}
	}

	/// <summary>
	/// Reuse goes by the name of an active object, so the five cars, filled from one class, get the
	/// same GUITexture for a field of one name. An existing object of that name that has no T gives
	/// null.
	/// </summary>
	static T Shown<T> (string name) where T : Component, new () {
		GameObject made = GameObject.Find (name);
		if (made)
			return made.GetComponent<T> ();
		T part = Add<T> (name);
		// On the 1280x720 screen GetScreenRect puts this at 640, 360 plus its inset. While the
		// inset stays zero, HitTest is false and the screen command skips the texture.
		part.transform.position = new Vector3 (0.5f, 0.5f, 0);
		return part;
	}

	static void Music () {
		musicScript music = Add<musicScript> ("music");
		music.musicPlaying = music.gameObject.AddComponent<AudioSource> ();
		music.musicClips = new[] { new AudioClip { name = "clip1" }, new AudioClip { name = "clip2" }, new AudioClip { name = "clip3" } };
	}

	/// <summary>
	/// A tagged object with a plain Collider at a fixed spot, used for the waypoints and for the
	/// HP, CO2 and ammunition objects.
	/// </summary>
	static GameObject Solid (string name, string tag, Vector3 position) {
		GameObject solid = new GameObject (name);
		solid.tag = tag;
		solid.transform.position = position;
		solid.AddComponent<Collider> ();
		return solid;
	}

	static GameObject Inactive (string name) {
		GameObject made = new GameObject (name);
		made.SetActive (false);
		return made;
	}

	static void Race () {
		// A missing or unreadable carIndex reads as 0 through GetInt, so car0 is then the player's
		// car.
		int player = PlayerPrefs.GetInt ("carIndex");
		GameObject[] waypoints = {
			Solid ("waypoint1", "Untagged", new Vector3 (30, 0, 60)), Solid ("waypoint2", "Untagged", new Vector3 (30, 0, 120)),
			Solid ("waypoint3", "Untagged", new Vector3 (-30, 0, 120)), Solid ("waypoint4", "Untagged", new Vector3 (-30, 0, -30)),
		};
		Solid ("HP", "HP", new Vector3 (20, 0, -20));
		Solid ("CO2", "CO2", new Vector3 (20, 0, -25));
		Solid ("ammunition", "ammunition", new Vector3 (20, 0, -30));
		// Prefabs stay out of Engine.scene, so they get no frames and Find misses them. This one
		// sparks object is shared by every car.
		GameObject sparks = Engine.Prefab ("sparks");
		GameObject bolt = Engine.Prefab ("bolt");
		bolt.tag = "bolt";
		bolt.AddComponent<Rigidbody> ();
		bolt.AddComponent<Collider> ();
		GameObject rocket = Engine.Prefab ("rocket");
		rocket.tag = "boltTank";
		rocket.AddComponent<Rigidbody> ();
		rocket.AddComponent<Collider> ();
		moveRockets flight = rocket.AddComponent<moveRockets> ();
		flight.speedBolt = 20;
		flight.exp = Engine.Prefab ("explosion");
		// One aiming object with its renderer off, shared by every car like the skin below.
		GameObject pricel = new GameObject ("pricel");
		pricel.AddComponent<Renderer> ().enabled = false;
		// GetStyle finds fon and Bar here; any other name gives a new empty style.
		GUISkin skin = new GUISkin { customStyles = new[] { Style ("fon"), Style ("Bar") } };
		// Camera.main returns this camera, the only one in the race scene, placed 25 behind and 5
		// above the origin.
		Add<Camera> ("camera").transform.position = new Vector3 (0, 5, -25);

		GameObject[] cars = new GameObject[5];
		for (int i = 0; i < cars.Length; i++) {
			string name = "car" + i;
			// Rotates the indices so the player's car has order 0. With carIndex 3, car3 gets
			// order 0 at the origin with tag Player and car4 gets order 1 at (0,0,-10) with the
			// rockets, then car0, car1 and car2 take orders 2 to 4. A carIndex above 5 gives car0
			// a negative order, and grid[order] throws.
			int order = (i - player + cars.Length) % cars.Length;
			CarControl car = Add<CarControl> (name);
			cars[i] = car.gameObject;
			car.transform.position = grid[order];
			if (order == 0)
				car.tag = "Player";
			car.gameObject.AddComponent<Rigidbody> ();
			car.carCollider = car.gameObject.AddComponent<MeshCollider> ();
			// The car's one AudioSource also serves as the gun's sound, set below.
			AudioSource sound = car.gameObject.AddComponent<AudioSource> ();
			Fill (car);
			car.carIndex = i;
			car.randomTargets = false;
			car.target = waypoints;
			car.gearRatio = new[] { 4.3f, 2.7f, 1.9f, 1.4f };
			car.COM = new GameObject (name + " COM").transform;
			car.PoV = new GameObject (name + " PoV").transform;
			car.fire = Inactive (name + " fire");
			car.smoke = Inactive (name + " smoke");
			car.sparks = sparks;
			car.pricel = pricel;
			car.mySkin = skin;
			car.width = 25;
			car.height = 40;
			// Front wheels steer, rear wheels drive; a wheel sits 1.2 to the side, out of the guns' rays.
			car.wColAll = new WheelCollider[4];
			for (int w = 0; w < 4; w++) {
				car.wColAll[w] = Add<WheelCollider> (name + " wheel" + w);
				car.wColAll[w].radius = 0.4f;
				// w picks the spot: an even w goes left at -1.2 and a w below 2 goes to the front
				// at 1.5. So wheels 0 and 1 are front left and right, 2 and 3 are rear left and
				// right, all 0.5 below the car.
				car.wColAll[w].transform.position = grid[order] + new Vector3 (w % 2 == 0 ? -1.2f : 1.2f, -0.5f, w < 2 ? 1.5f : -1.5f);
			}
			car.wColSteer = new[] { car.wColAll[0], car.wColAll[1] };
			car.wColDrive = new[] { car.wColAll[2], car.wColAll[3] };
			// Only wheel 2, the rear left, gets a wheelSlip. Its smoke object's ParticleEmitter
			// keeps maxSize 0, so the screen command lists it only once something raises maxSize.
			wheelSlip slip = car.wColAll[2].gameObject.AddComponent<wheelSlip> ();
			slip.CorrespondingCollider = car.wColAll[2];
			slip.SlipPrefab = new GameObject (name + " wheel smoke");
			slip.SlipPrefab.AddComponent<ParticleEmitter> ();

			tankGunRay gun = car.gameObject.AddComponent<tankGunRay> ();
			Fill (gun);
			gun.CarIndex = i;
			gun.ammunitionGun = 5;
			gun.sound = sound;
			gun.bolt = order == 1 ? rocket : bolt;
			gun.pointBulletsL = new GameObject (name + " gun");
			// The gun point sits 2.5 ahead of and 0.5 above the car's grid spot, in front of the
			// front wheels at 1.5.
			gun.pointBulletsL.transform.position = grid[order] + new Vector3 (0, 0.5f, 2.5f);
			// Only the order-1 car, the one firing rockets, gets RocketGunRay.
			if (order == 1)
				car.gameObject.AddComponent<RocketGunRay> ();
		}

		playerPlaceScript hud = Add<playerPlaceScript> ("playerPlaceScript");
		Fill (hud);
		// cars is indexed by carIndex, not by grid order.
		hud.cars = cars;
		hud.laps = 1;
		hud.place1 = 300;
		hud.place2 = 200;
		hud.place3 = 100;
		// These textures exist only because Fill ran above. Hiding them keeps the results off the
		// screen until a script activates them, and meanwhile Find misses them.
		foreach (GUITexture result in new[] { hud.playerLoose, hud.playerWin, hud.secondPlace, hud.thirdPlace })
			result.gameObject.SetActive (false);
		foreach (GameObject car in cars)
			car.GetComponent<CarControl> ().playerPlace = hud.gameObject;
	}
}
