// Stand-in for the Unity engine's physics and camera (plain): every collider is a sphere, rays
// and overlaps are tested against those spheres, trigger enters are found after each fixed step,
// and the main camera is a pinhole with a 60 degree vertical view.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	/// <summary>
	/// Colliders are spheres given by center and radius; raycasts, overlaps and trigger tests all
	/// use that sphere.
	/// </summary>
	public class Collider : Component {
		public Vector3 center;
		public float radius = 0.5f;
		public bool isTrigger;
		public bool enabled = true;
		internal Vector3 worldCenter => transform.position + transform.rotation * center;
		internal bool live => enabled && !destroyed && gameObject.activeInHierarchy;
	}

	public class CapsuleCollider : Collider { }

	public class Rigidbody : Component {
		public Vector3 velocity;
		public float mass = 1;
		public void AddForce(Vector3 force) => velocity = velocity + force * (Time.fixedDeltaTime / mass);
		/// <summary>
		/// Unity moves the body in the next physics step; this sets the position at once.
		/// </summary>
		public void MovePosition(Vector3 position) => transform.position = position;
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 GetPoint(float distance) => origin + direction * distance;
	}

	public static class Physics {
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static IEnumerable<Collider> Live() => Object.FindObjectsOfType<Collider>().Where(c => c.live);

		public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity);

		/// <summary>The nearest non-trigger collider that the ray enters; one it starts inside is skipped.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) {
			hit = default;
			hit.distance = float.PositiveInfinity;
			direction = direction.normalized;
			// Triggers are always skipped, while Unity's raycasts hit them by default.
			foreach (Collider c in Live().Where(c => !c.isTrigger)) {
				Vector3 toCenter = c.worldCenter - origin;
				float along = Vector3.Dot(toCenter, direction);
				float inside = c.radius * c.radius - (toCenter.magnitude * toCenter.magnitude - along * along);
				if (toCenter.magnitude < c.radius || inside < 0) continue;
				float distance = along - MathF.Sqrt(inside);
				if (distance >= 0 && distance <= maxDistance && distance < hit.distance)
					hit = new RaycastHit { collider = c, point = origin + direction * distance, distance = distance };
			}
			return hit.collider;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius) =>
			Live().Where(c => Vector3.Distance(c.worldCenter, position) <= radius + c.radius).ToArray();

		/// <summary>One fixed step: bodies move by their velocity, then new trigger overlaps are told to both sides.</summary>
		internal static void Step() {
			foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
				body.transform.position = body.transform.position + body.velocity * Time.fixedDeltaTime;
			Collider[] all = Live().ToArray();
			var now = new HashSet<(Collider, Collider)>();
			// Trigger pairs need no Rigidbody here, and only OnTriggerEnter is sent, never Stay or
			// Exit as in Unity.
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
					if ((all[i].isTrigger || all[j].isTrigger) && Vector3.Distance(all[i].worldCenter, all[j].worldCenter) < all[i].radius + all[j].radius)
						now.Add((all[i], all[j]));
			foreach (var (a, b) in now.Except(touching).ToList()) {
				if (a.live && b.live) foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Engine.Send(m, "OnTriggerEnter", b);
				if (a.live && b.live) foreach (MonoBehaviour m in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Engine.Send(m, "OnTriggerEnter", a);
			}
			touching = now;
		}
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
		public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera"));
		float tanHalf => MathF.Tan(fieldOfView * MathF.PI / 360f);
		float aspect => (float)Screen.width / Screen.height;

		public Ray ScreenPointToRay(Vector3 position) {
			var local = new Vector3((position.x / Screen.width * 2 - 1) * tanHalf * aspect, (position.y / Screen.height * 2 - 1) * tanHalf, 1);
			return new Ray(transform.position, transform.rotation * local);
		}

		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3((local.x / (local.z * tanHalf * aspect) + 1) / 2 * Screen.width, (local.y / (local.z * tanHalf) + 1) / 2 * Screen.height, local.z);
		}
	}
}
