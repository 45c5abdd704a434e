// Stand-in for the Unity engine: bodies, colliders, wheels and rays, with no physics engine behind them.
using System.Linq;

namespace UnityEngine {
	/// <summary>A body that is not kinematic moves by its velocity each FixedUpdate.</summary>
	public class Rigidbody : Component {
		public Vector3 velocity;
		public Vector3 centerOfMass;
		public bool isKinematic;
	}

	public class Collider : Component {
	}

	public class MeshCollider : Collider {
	}

	/// <summary>Wheels are not simulated: rpm and the ground hit's slips are what the host sets.</summary>
	public class WheelCollider : Collider {
		public float motorTorque, brakeTorque, steerAngle, radius, rpm;
		public WheelFrictionCurve forwardFriction, sidewaysFriction;
		public WheelHit groundHit;

		public bool GetGroundHit (out WheelHit hit) {
			hit = groundHit;
			return true;
		}
	}

	public struct WheelHit {
		public float forwardSlip, sidewaysSlip;
	}

	public struct WheelFrictionCurve {
		public float extremumSlip, extremumValue, asymptoteSlip, asymptoteValue, stiffness;
	}

	public struct RaycastHit {
		public Transform transform;
		public Collider collider;
	}

	public class Collision {
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts = new ContactPoint[0];
	}

	public struct ContactPoint {
		public Vector3 point;
	}

	public static class Physics {
		/// <summary>A hit for each scene collider whose object lies within 1 unit of the ray's segment, but not within 1 unit of its origin.</summary>
		public static RaycastHit[] RaycastAll (Vector3 origin, Vector3 direction, float distance) {
			Vector3 segment = direction * (distance / direction.magnitude);
			return Engine.Active<Collider> ().Where (c => {
				Vector3 offset = c.transform.position - origin;
				float along = Mathf.Clamp (Vector3.Dot (offset, segment) / Vector3.Dot (segment, segment), 0, 1);
				return offset.magnitude > 1 && Vector3.Distance (origin + segment * along, c.transform.position) <= 1;
			}).Select (c => new RaycastHit { transform = c.transform, collider = c }).ToArray ();
		}
	}
}
