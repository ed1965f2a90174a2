/*
 * Water trigger for player-layer colliders. While the judge is judging, it stops the camera,
 * triggers the judgement, plays the splash sound and moves the player into OnWaterState.
 * Separately, colliders carrying WaterEffectTrigger get splashes at water height. Up to count + 1
 * pooled particle systems are used per round, until Prepare resets the index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class WaterCollision : BaseMonoBehaviorSceneSingleton<WaterCollision> 
{
	[Range(-1,3)]
	public int count;
	
	public int interval;
	
	private int index;
	
	public GameObject player;

	public ParticleSystem particle;
	
	public List<ParticleSystem> particles;
	
	protected override void Awake ()
	{
		base.Awake ();
	}

	void Start ()
	{
		particles = new List<ParticleSystem> ();
		index = 0;	
	}


	
	void OnTriggerEnter (Collider other)
	{
		// Non-player layers are ignored entirely, splashes included.
		if (other.transform.gameObject.layer != LayerMask.NameToLayer ("Player")) {
			return;
		}

		if (JumpJudger.instance.isJudging) {
			
			CameraFollow.instance.StopFollow ();
			
			JumpJudger.instance.JudgerTrigger ();
	
			PlayerWaterClip ();
			PlayerControll.instance.player.GetComponent<BasePlayerContext> ().changState<OnWaterState> ();
		}
		
		if (other.GetComponent<WaterEffectTrigger> () == null) {
			return;
		}
		// The index starts at 0, so a splash before any Prepare, with the list still empty, creates a
		// new effect.
		if (index > count) {
			return;
		}
		ParticleSystem p;
		// The pool grows only when index reaches its size; later rounds reuse the same systems.
		if (particles != null && particles.Count > index) {
			p = particles [index];
		} else
		{
			p = Instantiate (particle.gameObject).GetComponent<ParticleSystem> ();
			particles.Add (p);
		
		
		}
		index++;
		
		Vector3 pos = other.transform.position;
		
		// Keeps the collider's x and z but places the splash at the water's y.
		pos.Set (pos.x, transform.position.y, pos.z);
		p.transform.position = pos;

		p.Stop ();
		p.Play ();
	}

	void PlayerWaterClip ()
	{
		AudioManager.instance.soundFX.PlayClip_PlayIntoWater ();
	}

	public void Prepare ()
	{
		index = 0;
	}

	IEnumerator StopPlayer (float time)
	{
		yield return new WaitForSeconds (time);
		
	}
	
	
}
