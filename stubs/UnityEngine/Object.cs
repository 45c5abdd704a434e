// Stand-in for the Unity engine: objects, components and behaviours, kept in memory.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		string objectName;
		internal float destroyAt = -1;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }
		internal virtual bool alive { get { return !destroyed; } }

		public static implicit operator bool (Object obj) { return obj != null && obj.alive; }

		/// <summary>An active copy in the scene; a component original gives the copy's component.</summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			Component part = original as Component;
			GameObject source = part != null ? part.gameObject : (GameObject)original;
			// In this stub the copy is always active and keeps only the tag and components, each a
			// shallow field copy; Unity's clone of an inactive object stays inactive.
			GameObject copy = new GameObject (source.name + "(Clone)");
			copy.tag = source.tag;
			copy.components.Clear ();
			foreach (Component component in source.components) {
				Component clone = (Component)component.MemberwiseClone ();
				clone.gameObject = copy;
				copy.components.Add (clone);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return part != null ? copy.components[source.components.IndexOf (part)] : copy;
		}

		public static void Destroy (Object obj) { Destroy (obj, 0); }

		/// <summary>Removes the object at the end of the frame t seconds of game time on; an earlier pending time stands.</summary>
		public static void Destroy (Object obj, float t) {
			// The frame removes only game objects whose time has come, so a component passed here
			// is never removed in this stub, unlike Unity, which destroys just that component.
			float at = Time.time + t;
			if (obj.destroyAt < 0 || at < obj.destroyAt)
				obj.destroyAt = at;
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		/// <summary>A new object goes into the scene; the host takes prefabs out of it.</summary>
		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform> ();
			Engine.scene.Add (this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter> (); } }

		public void SetActive (bool value) { active = value; }

		public T AddComponent<T> () where T : Component, new () {
			T part = new T ();
			part.gameObject = this;
			components.Add (part);
			return part;
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }

		/// <summary>The first active object in the scene with that name, else null.</summary>
		public static GameObject Find (string name) { return Engine.scene.FirstOrDefault (o => o.active && o.name == name); }

		public void SendMessage (string methodName, object value) {
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToList ())
				behaviour.Call (methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal override bool alive { get { return gameObject == null ? base.alive : gameObject.alive; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public ParticleEmitter particleEmitter { get { return gameObject.particleEmitter; } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	public class MonoBehaviour : Component {
		/// <summary>Calls the message by name, public or private, where this script declares it.</summary>
		internal void Call (string message, params object[] args) {
			MethodInfo method = GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke (this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters ().Length == 0 ? null : args, null);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		// No parenting: local values are the world ones.
		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 InverseTransformPoint (Vector3 point) { return InverseTransformDirection (point - position); }
		public Vector3 InverseTransformDirection (Vector3 direction) { return Quaternion.Inverse (rotation) * direction; }

		public void LookAt (Transform target) {
			if (target)
				rotation = Quaternion.LookRotation (target.position - position);
		}
	}
}
