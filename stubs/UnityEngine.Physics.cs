// Stand-in for Unity's physics module (Rigidbody, Collider, BoxCollider, Collision, ContactPoint, Physics, LayerMask): plain replacement written from the calls in src/.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool useGravity = true;
		public bool isKinematic;
		public float mass = 1f;
		public float drag;
		public float angularDrag = 0.05f;
		// Local to the transform (the same space as Transform.TransformPoint).
		public Vector3 centerOfMass;
		public float maxAngularVelocity = 7f;

		Vector3 force;
		Vector3 torque;

		public void AddForce (Vector3 f)
		{
			force += f;
		}

		public void AddTorque (Vector3 t)
		{
			torque += t;
		}

		internal Vector3 WorldCenterOfMass {
			get { return transform.TransformPoint (centerOfMass); }
		}

		// A force pushing at a world point: the force plus the torque about the centre of mass.
		internal void AddForceAt (Vector3 f, Vector3 point)
		{
			force += f;
			torque += Vector3.Cross (point - WorldCenterOfMass, f);
		}

		// Moments of inertia about the body's local axes: a solid box from its box colliders, else a unit cube.
		Vector3 Inertia ()
		{
			Vector3 s = Vector3.one;
			foreach (BoxCollider box in GetComponentsInChildren<BoxCollider> ()) {
				if (box.isTrigger || box.attachedRigidbody != this)
					continue;
				s = Vector3.Scale (box.size, box.transform.lossyScale);
				break;
			}
			float m = Mathf.Max (mass, 0.0001f) / 12f;
			return new Vector3 (
				Mathf.Max (m * (s.y * s.y + s.z * s.z), 0.0001f),
				Mathf.Max (m * (s.x * s.x + s.z * s.z), 0.0001f),
				Mathf.Max (m * (s.x * s.x + s.y * s.y), 0.0001f));
		}

		internal void Integrate (float dt)
		{
			Vector3 f = force, t = torque;
			force = Vector3.zero;
			torque = Vector3.zero;
			if (isKinematic || !gameObject.activeInHierarchy)
				return;

			if (useGravity)
				velocity += Physics.gravity * dt;
			velocity += f / Mathf.Max (mass, 0.0001f) * dt;
			velocity *= Mathf.Clamp01 (1f - drag * dt);

			Quaternion rot = transform.rotation;
			Vector3 inertia = Inertia ();
			Vector3 lt = Quaternion.Inverse (rot) * t;
			angularVelocity += rot * new Vector3 (lt.x / inertia.x, lt.y / inertia.y, lt.z / inertia.z) * dt;
			angularVelocity *= Mathf.Clamp01 (1f - angularDrag * dt);
			if (angularVelocity.magnitude > maxAngularVelocity)
				angularVelocity = angularVelocity.normalized * maxAngularVelocity;

			// The body turns about its centre of mass, which moves with the velocity.
			Vector3 com = WorldCenterOfMass;
			Vector3 pos = transform.position;
			float w = angularVelocity.magnitude;
			if (w > 0f) {
				Quaternion q = Quaternion.AngleAxis (w * dt * Mathf.Rad2Deg, angularVelocity / w);
				transform.rotation = q * rot;
				pos = com + q * (pos - com);
			}
			transform.position = pos + velocity * dt;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		public Rigidbody attachedRigidbody {
			get { return GetComponentInParent<Rigidbody> (); }
		}

		// World axis-aligned box.
		public virtual Bounds bounds {
			get { return new Bounds (transform.position, Vector3.zero); }
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		// The axis-aligned box around the collider's eight corners in world space.
		public override Bounds bounds {
			get {
				Vector3 h = size * 0.5f;
				Bounds b = new Bounds (transform.TransformPoint (center - h), Vector3.zero);
				for (int i = 1; i < 8; i++) {
					Vector3 c = new Vector3 ((i & 1) != 0 ? h.x : -h.x, (i & 2) != 0 ? h.y : -h.y, (i & 4) != 0 ? h.z : -h.z);
					b.Encapsulate (transform.TransformPoint (center + c));
				}
				return b;
			}
		}
	}

	// The joint a PuppetMaster muscle holds.
	public class ConfigurableJoint : Component
	{
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts = new ContactPoint[0];
	}

	public struct LayerMask
	{
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Player" };

		public static int NameToLayer (string layerName)
		{
			return string.IsNullOrEmpty (layerName) ? -1 : Array.IndexOf (names, layerName);
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3 (0f, -9.81f, 0f);

		// Pairs of colliders overlapping after the last step.
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		// One fixed step: buoyancy, then every body moved, then the events for pairs that began to overlap.
		internal static void Step (float dt)
		{
			BuoyancyForce.StepAll (dt);
			foreach (Rigidbody body in new List<Rigidbody> (Engine.Live<Rigidbody> ()))
				body.Integrate (dt);

			List<Collider> all = new List<Collider> ();
			foreach (Collider c in Engine.Live<Collider> ())
				if (c.enabled && c.gameObject.activeInHierarchy)
					all.Add (c);

			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
			List<(Collider, Collider)> started = new List<(Collider, Collider)> ();
			foreach (Collider a in all) {
				Rigidbody ra = a.attachedRigidbody;
				if (ra == null)
					continue;
				Bounds ba = a.bounds;
				foreach (Collider b in all) {
					if (b == a || b.attachedRigidbody == ra || now.Contains ((b, a)) || !ba.Intersects (b.bounds))
						continue;
					now.Add ((a, b));
					if (!touching.Contains ((a, b)) && !touching.Contains ((b, a)))
						started.Add ((a, b));
				}
			}
			touching = now;

			foreach ((Collider a, Collider b) in started) {
				if (a == null || b == null)
					continue;
				Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
				if (a.isTrigger || b.isTrigger) {
					Send (a, ra, "OnTriggerEnter", b);
					Send (b, rb, "OnTriggerEnter", a);
				} else if ((ra != null && !ra.isKinematic) || (rb != null && !rb.isKinematic)) {
					Bounds ba = a.bounds, bb = b.bounds;
					Vector3 min = Vector3.Max (ba.min, bb.min), max = Vector3.Min (ba.max, bb.max);
					Vector3 point = (min + max) * 0.5f;
					Send (a, ra, "OnCollisionEnter", MakeCollision (b, rb, point));
					Send (b, rb, "OnCollisionEnter", MakeCollision (a, ra, point));
				}
			}
		}

		static Collision MakeCollision (Collider other, Rigidbody otherBody, Vector3 point)
		{
			Collision c = new Collision ();
			c.gameObject = otherBody != null ? otherBody.gameObject : other.gameObject;
			c.contacts = new ContactPoint[] { new ContactPoint { point = point } };
			return c;
		}

		// The collider's own object and, if another, its rigidbody's object get the event.
		static void Send (Collider self, Rigidbody body, string method, object arg)
		{
			if (self == null)
				return;
			Engine.SendEvent (self.gameObject, method, arg);
			if (body != null && body.gameObject != self.gameObject)
				Engine.SendEvent (body.gameObject, method, arg);
		}
	}
}
