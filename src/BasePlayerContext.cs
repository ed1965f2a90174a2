/*
 * Player context that, on Enter, marks itself active, looks up its Animator, PuppetMaster,
 * FullBodyBipedIK and Rigidbody, and writes the current trick's squat, jump and tuck indices into
 * animator integers. Prepare_OneJump exits the current state and enters the configured start
 * state, and Update zeroes motion once the body falls below y = -100.
 */
using UnityEngine;
using RootMotion.Dynamics;
using RootMotion.FinalIK;
using DG.Tweening;

public class BasePlayerContext : BaseContext
{
	public bool contexIsActive;
	
	public OnPrepareState startState;
	
	public Animator myAnimator;
	
	public Rigidbody Rigidbody;

	public PuppetMaster puppetMaster;

	public FullBodyBipedIK bipedIK;

	public bool hitAble;

	public TrickData trickData;
		// Center of Body
	public Transform centerOfBody;

	void Start ()
	{
	}	
	public override void Enter ()
	{
		contexIsActive = true;
		// Check_Parameter runs first because Check_TrickData writes into myAnimator.
		Check_Parameter ();
		Check_TrickData ();
	}

	public void Check_Parameter ()
	{
		myAnimator = GetComponentInChildren<Animator> ();
		
		puppetMaster = GetComponentInChildren<PuppetMaster> ();

		bipedIK = GetComponentInChildren<FullBodyBipedIK> ();

		Rigidbody = GetComponent<Rigidbody> ();
	}

	public void Check_TrickData ()
	{
		trickData = TrickManger.instance.GetTrickData ();
		
		myAnimator.SetInteger (StaticValue.ParameterName_SquatAct, trickData.squatIndex);
		
		myAnimator.SetInteger (StaticValue.ParameterName_JumpAct, trickData.jumpIndex);
		
		myAnimator.SetInteger (StaticValue.ParameterName_TuckAct, trickData.tuckIndex);
	}

	public void Prepare_OneJump ()
	{
		if (currentState != null) {
			currentState.Exit ();
		}

		startState.Enter ();
	}



	private void Update ()
	{
		// Velocities are cleared every frame while below the threshold; the position itself is
		// left unchanged.
		if (transform.position.y < -100) {
			GetComponent<Rigidbody> ().velocity = Vector3.zero;
			GetComponent<Rigidbody> ().angularVelocity = Vector3.zero;
		}
	}
}
