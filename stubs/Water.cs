// Stand-in for the water asset's FluidVolume and BuoyancyForce: plain replacement written from the calls in src/.
using System.Collections.Generic;
using UnityEngine;

// Marks a body of water; its collider's bounds are the water, their top the surface.
public class FluidVolume : MonoBehaviour
{
}

// While enabled, each fixed step lifts its object's Rigidbody by how deep it is in a FluidVolume and damps its motion.
public class BuoyancyForce : MonoBehaviour
{
	public float DragScalar = 1f;
	public float AngularDragScalar = 1f;

	// Called by Physics.Step before the bodies move.
	internal static void StepAll (float dt)
	{
		List<FluidVolume> fluids = new List<FluidVolume> ();
		foreach (FluidVolume f in Engine.Live<FluidVolume> ())
			if (f.gameObject.activeInHierarchy && f.GetComponent<Collider> () != null)
				fluids.Add (f);
		foreach (BuoyancyForce b in new List<BuoyancyForce> (Engine.Live<BuoyancyForce> ()))
			if (b.enabled && b.gameObject.activeInHierarchy)
				b.Push (fluids, dt);
	}

	// The body's own extent: its enabled solid colliders, else a 1 m box around its centre of mass.
	Bounds BodyBounds (Rigidbody body)
	{
		bool any = false;
		Bounds all = new Bounds ();
		foreach (Collider c in body.GetComponentsInChildren<Collider> ()) {
			if (!c.enabled || c.isTrigger || c.attachedRigidbody != body)
				continue;
			if (any)
				all.Encapsulate (c.bounds);
			else
				all = c.bounds;
			any = true;
		}
		return any ? all : new Bounds (body.WorldCenterOfMass, Vector3.one);
	}

	void Push (List<FluidVolume> fluids, float dt)
	{
		Rigidbody body = GetComponentInParent<Rigidbody> ();
		if (body == null || body.isKinematic)
			return;
		Bounds own = BodyBounds (body);
		foreach (FluidVolume f in fluids) {
			Bounds water = f.GetComponent<Collider> ().bounds;
			if (!water.Intersects (own))
				continue;
			float surface = water.max.y;
			float height = Mathf.Max (own.size.y, 0.0001f);
			// Submerged share of the body's height: 0 above the surface, 1 when all under.
			float depth = Mathf.Clamp01 ((surface - own.min.y) / height);
			if (depth <= 0f)
				return;
			// Twice the weight when all under, so it floats half submerged; it pushes at the centre of the
			// part under water, which turns the body when that is off its centre of mass.
			float top = Mathf.Min (surface, own.max.y);
			Vector3 at = new Vector3 (own.center.x, (own.min.y + top) * 0.5f, own.center.z);
			body.AddForceAt (new Vector3 (0f, 2f * depth * body.mass * Mathf.Abs (Physics.gravity.y), 0f), at);
			body.velocity *= Mathf.Clamp01 (1f - DragScalar * depth * dt);
			body.angularVelocity *= Mathf.Clamp01 (1f - AngularDragScalar * depth * dt);
			return;
		}
	}
}
