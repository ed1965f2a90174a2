/*
 * Ends a jump when the player hits the ground. The first contact from any body part of a player
 * still marked hitAble clears the flag and plays the in-air idle animation. It then stops the
 * rigidbody and turns its gravity off, sets the puppet to Dead and switches to OnHitState. Finally
 * it notifies the judge, plays a reused particle effect and a sound at the contact, retargets the
 * camera and raises a help message.
 */
using UnityEngine;
using DG.Tweening;
using RootMotion.Dynamics;

public class GrounCollison : MonoBehaviour
{
	public int groundId;

	public GameObject player;

	public PuppetMaster puppetMaster;
	
	public ParticleSystem hitEffect;
	private ParticleSystem _hitEffect;
	private void OnCollisionEnter (Collision collision)
	{
		// Searched from the hit collider upward, so contacts from child limbs count as the player.
		BasePlayerContext bpc = collision.gameObject.GetComponentInParent<BasePlayerContext> ();
		
		if (bpc != null) {
			if (!bpc.hitAble) {
				return;
			}
			
			// Cleared before anything else so later contacts from other limbs in the same fall
			// return early.
			bpc.hitAble = false;
			
			
			bpc.myAnimator.Play (StaticValue.StateName_IdleOnSky);
		
			player = PlayerControll.instance.player;
			player.GetComponent<Rigidbody> ().useGravity = false;
			player.GetComponent<Rigidbody> ().angularVelocity = Vector3.zero;
			player.GetComponent<Rigidbody> ().velocity = Vector3.zero;

			puppetMaster = player.GetComponentInChildren<PuppetMaster> ();
			puppetMaster.state = PuppetMaster.State.Dead;
		
		
			player.GetComponent<BasePlayerContext> ().changState<OnHitState> ();
		
			JumpJudger.instance.GotHitTrigger ();
		
		
			ContactPoint cp = collision.contacts [0];

			Vector3 hitPoint = cp.point;
			// One effect instance is created on first hit and then moved and restarted for each
			// later hit.
			if (_hitEffect == null) {
				_hitEffect = Instantiate (hitEffect);
			}
			_hitEffect.transform.position = hitPoint;
			_hitEffect.Stop ();
			_hitEffect.Play ();

			AudioManager.instance.PlayHitClip ();

			CameraFollow.instance.ChangeTarget (PlayerControll.instance.player.GetComponentInChildren<PuppetMaster> ().transform.GetChild (0), 0.5f);

			GameControll.instance.OnGame2UI_Help (new HelpMsg (true, 2));

		}
	}

	private void OnTriggerEnter (Collider other)
	{

	}



}
