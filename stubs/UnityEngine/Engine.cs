// Stand-in for the Unity engine: its player loop, the scene the host fills, and scene loading.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Engine {
		/// <summary>The scene's objects, in the order they were made.</summary>
		public static readonly List<GameObject> scene = new List<GameObject> ();
		/// <summary>The host's part: makes the objects of the scene of that name.</summary>
		public static Action<string> makeScene = name => { };
		public static bool quit;
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();

		/// <summary>An object kept out of the scene: no messages, no ray hits.</summary>
		public static GameObject Prefab (string name) {
			GameObject prefab = new GameObject (name);
			scene.Remove (prefab);
			return prefab;
		}

		internal static List<T> Active<T> () where T : Component {
			return scene.Where (o => o.activeSelf).SelectMany (o => o.components.OfType<T> ()).ToList ();
		}

		static void Send (string message) {
			foreach (MonoBehaviour behaviour in Active<MonoBehaviour> ())
				if (behaviour.gameObject.activeSelf && behaviour)
					behaviour.Call (message);
		}

		/// <summary>One frame of 0.02 s on this frame's input.</summary>
		public static void Frame () {
			foreach (MonoBehaviour behaviour in Active<MonoBehaviour> ())
				if (behaviour.gameObject.activeSelf && started.Add (behaviour))
					behaviour.Call ("Start");
			if (Time.timeScale != 0) {
				Send ("FixedUpdate");
				foreach (Rigidbody body in Active<Rigidbody> ())
					if (!body.isKinematic)
						body.transform.position += body.velocity * Time.deltaTime;
			}
			Send ("Update");
			GUI.drawn.Clear ();
			GUI.click = null;
			foreach (Touch touch in Input.touches)
				if (touch.phase == TouchPhase.Began && GUI.click == null)
					GUI.click = new Vector2 (touch.position.x, Screen.height - touch.position.y);
			Send ("OnGUI");
			foreach (GameObject gone in scene.Where (o => o.destroyAt >= 0 && o.destroyAt <= Time.time).ToList ()) {
				gone.destroyed = true;
				scene.Remove (gone);
			}
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			if (Application.pendingLevel != null)
				Load (Application.pendingLevel);
		}

		/// <summary>Every scene object goes and the host makes the scene of that name.</summary>
		public static void Load (string name) {
			Application.pendingLevel = null;
			foreach (GameObject gone in scene)
				gone.destroyed = true;
			scene.Clear ();
			started.Clear ();
			Application.loadedLevelName = name;
			Time.timeSinceLevelLoad = 0;
			Console.WriteLine ("level loaded: " + name);
			makeScene (name);
		}
	}
}
