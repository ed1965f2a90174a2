// Stand-in for Final IK (RootMotion.FinalIK: FullBodyBipedIK, its solver and foot effectors): plain replacement written from the calls in src/; it holds the values set.
using System;
using UnityEngine;

namespace RootMotion.FinalIK
{
	public class FullBodyBipedIK : MonoBehaviour
	{
		public IKSolverFullBodyBiped solver = new IKSolverFullBodyBiped ();
	}

	[Serializable]
	public class IKSolverFullBodyBiped
	{
		public IKEffector leftFootEffector = new IKEffector ();
		public IKEffector rightFootEffector = new IKEffector ();
	}

	[Serializable]
	public class IKEffector
	{
		public Transform target;
		public float positionWeight;
		public float rotationWeight;
	}
}
