// Stand-in for the Unity engine: plain physics. Colliders are boxes of a given size around their
// object's position; the orthographic camera's rays run along +z; gravity pulls rigidbodies down to
// a floor at y 0; a pair that starts to overlap gets OnTriggerEnter when one of them is a trigger.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Collider : Behaviour {
		public bool isTrigger;
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Overlaps(Collider o) {
			Vector3 a = transform.position, b = o.transform.position;
			return Math.Abs(a.x - b.x) * 2 <= size.x + o.size.x && Math.Abs(a.y - b.y) * 2 <= size.y + o.size.y
				&& Math.Abs(a.z - b.z) * 2 <= size.z + o.size.z;
		}

		internal override string Show() {
			return enabled ? null : "collider off";
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool isKinematic;
		public bool useGravity = true;

		public void MovePosition(Vector3 position) {
			transform.position = position;
		}
	}

	public struct Ray {
		public Vector3 origin, direction;
	}

	public struct RaycastHit {
		public Vector3 point, normal;
	}

	public class Camera : Behaviour {
		public Color backgroundColor;

		// The screen is 1300 x 800, 100 pixels a unit, centred on the camera.
		public Ray ScreenPointToRay(Vector3 p) {
			Vector3 at = transform.position;
			return new Ray { origin = new Vector3(at.x + (p.x - 650) / 100, at.y + (p.y - 400) / 100, at.z), direction = new Vector3(0, 0, 1) };
		}

		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 at = transform.position;
			return new Vector3(650 + (p.x - at.x) * 100, 400 + (p.y - at.y) * 100, p.z - at.z);
		}
	}

	public static class Physics {
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		// The nearest enabled collider that is not a trigger, along +z, within the distance.
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) {
			hit = new RaycastHit();
			bool found = false;
			foreach(Collider c in Engine.All<Collider>()) {
				Vector3 p = c.transform.position, h = c.size * 0.5f;
				if(!Engine.Live(c) || c.isTrigger || Math.Abs(ray.origin.x - p.x) > h.x || Math.Abs(ray.origin.y - p.y) > h.y || p.z + h.z < ray.origin.z)
					continue;
				float d = Math.Max(0, p.z - h.z - ray.origin.z);
				if(d > distance)
					continue;
				distance = d;
				found = true;
				hit.point = new Vector3(ray.origin.x, ray.origin.y, ray.origin.z + d);
				hit.normal = new Vector3(0, 0, -1);
			}
			return found;
		}

		internal static void Step() {
			foreach(Rigidbody r in Engine.All<Rigidbody>().Where(Engine.Live)) {
				if(!r.useGravity || r.isKinematic)
					continue;
				r.velocity.y -= 9.81f * Time.deltaTime;
				Vector3 p = r.transform.position + r.velocity * Time.deltaTime;
				if(p.y <= 0) {
					p.y = 0;
					r.velocity.y = 0;
				}
				r.transform.position = p;
			}

			List<Collider> cols = Engine.All<Collider>().Where(c => !c.destroyed && c.gameObject.activeInHierarchy).ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for(int i = 0; i < cols.Count; i++)
				for(int j = i + 1; j < cols.Count; j++) {
					Collider a = cols[i], b = cols[j];
					if(a.gameObject == b.gameObject || !a.Overlaps(b))
						continue;
					now.Add((a, b));
					if(!touching.Contains((a, b)) && a.enabled && b.enabled && (a.isTrigger || b.isTrigger)) {
						Enter(a, b);
						Enter(b, a);
					}
				}
			touching = now;
		}

		static void Enter(Collider self, Collider other) {
			foreach(MonoBehaviour m in self.gameObject.components.OfType<MonoBehaviour>().ToList())
				if(Engine.Live(m))
					Engine.Send(m, "OnTriggerEnter", other);
		}
	}
}
