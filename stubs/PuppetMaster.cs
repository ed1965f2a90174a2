// Stand-in for PuppetMaster (RootMotion.Dynamics: PuppetMaster, Muscle): plain replacement written from the calls in src/; it holds the values set, state changes at once.
using System;
using UnityEngine;

namespace RootMotion.Dynamics
{
	public class PuppetMaster : MonoBehaviour
	{
		public enum State { Alive, Dead }

		public enum Mode { Active, Kinematic }

		public State state;
		public Mode mode;
		public float pinWeight = 1f;
		public float muscleWeight = 1f;
		public Muscle[] muscles = new Muscle[0];

		// Brings a dead puppet back to life.
		public void Resurrect ()
		{
			state = State.Alive;
		}
	}

	[Serializable]
	public class Muscle
	{
		[Serializable]
		public class Props
		{
			public float pinWeight = 1f;
		}

		public Props props = new Props ();
		// The physical bone and the animated bone it follows.
		public ConfigurableJoint joint;
		public Transform target;
	}
}
