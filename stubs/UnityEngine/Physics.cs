// Stand-in for the Unity engine: plain physics. Bodies don't move by themselves and no contact is
// detected: the host moves the bodies and delivers OnCollisionEnter and OnTriggerEnter by SendMessage.
namespace UnityEngine {
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component {
		public Vector3 velocity, angularVelocity, centerOfMass;
		public float mass = 1;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public void AddForce(float x, float y, float z) { velocity += Change(new Vector3(x, y, z), ForceMode.Force); }
		public void AddRelativeForce(float x, float y, float z, ForceMode mode) { velocity += Change(rotation * new Vector3(x, y, z), mode); }
		public void AddRelativeTorque(float x, float y, float z, ForceMode mode) { angularVelocity += Change(rotation * new Vector3(x, y, z), mode); }
		Vector3 Change(Vector3 force, ForceMode mode) {
			if (mode == ForceMode.Force || mode == ForceMode.Impulse) force = force / mass;
			if (mode == ForceMode.Force || mode == ForceMode.Acceleration) force = force * Time.fixedDeltaTime;
			return force;
		}
	}

	public class Collider : Component {
	}

	// An axis-aligned box at its transform, size times localScale.
	public class BoxCollider : Collider {
		public Vector3 size = Vector3.one;
	}

	public struct WheelHit {
		public float forwardSlip, sidewaysSlip;
	}

	// The script sets the torques and the steering; the host sets rpm, radius and the ground hit.
	public class WheelCollider : Collider {
		public float steerAngle, motorTorque, brakeTorque, rpm, radius = 0.5f;
		public bool isGrounded;
		public WheelHit groundHit;
		public bool GetGroundHit(out WheelHit hit) {
			hit = groundHit;
			return isGrounded;
		}
	}

	public class Collision {
		public GameObject gameObject;
		public Vector3 relativeVelocity;
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit {
		public Vector3 point;
		public float distance;
		public Transform transform;
	}

	public static class Physics {
		// The nearest active box that the ray enters within maxDistance; boxes holding its start are skipped.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (GameObject go in Engine.objects) {
				BoxCollider box = go.GetComponent<BoxCollider>();
				if (box == null || !go.activeInHierarchy) continue;
				Vector3 centre = go.transform.position, half = Vector3.Scale(box.size, go.transform.localScale) * 0.5f;
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				for (int i = 0; i < 3; i++) {
					float o = ray.origin[i] - centre[i], d = ray.direction[i];
					if (d == 0) {
						if (o < -half[i] || o > half[i]) far = -1;
						continue;
					}
					float t1 = (-half[i] - o) / d, t2 = (half[i] - o) / d;
					near = System.Math.Max(near, System.Math.Min(t1, t2));
					far = System.Math.Min(far, System.Math.Max(t1, t2));
				}
				if (near > far || near < 0 || near > maxDistance || (found && near >= hitInfo.distance)) continue;
				found = true;
				hitInfo = new RaycastHit { point = ray.origin + ray.direction * near, distance = near, transform = go.transform };
			}
			return found;
		}
	}

	public class Camera : Behaviour {
		// The first active camera tagged "MainCamera".
		public static Camera main {
			get {
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
					if (go.GetComponent<Camera>() != null) return go.GetComponent<Camera>();
				return null;
			}
		}
		// Orthographic, one world unit a pixel, the screen's centre at the camera.
		public Ray ScreenPointToRay(Vector3 position) {
			Vector3 offset = new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, 0);
			return new Ray(transform.position + transform.rotation * offset, transform.forward);
		}
	}
}
