/*
 * Base for player states: it finds the BasePlayerContext on the same GameObject once and then
 * reuses it, takes the Animator and Rigidbody from it, and ignores input while the context is
 * inactive.
 */
using UnityEngine;

public class BasePlayerState:BaseState
{
	BasePlayerContext _playerContext;


	Animator _animator;

	Rigidbody _rigidbody;

	public BasePlayerContext playerContext
	{
		get
		{
			if (_playerContext == null)
			{
				_playerContext = GetComponent<BasePlayerContext>();
			}
			return _playerContext;
		}
	}

	public Animator myAnimator
	{
		get
		{
			if (_animator == null)
			{
				// With no context attached, falls back to an Animator on this GameObject.
				if (playerContext == null)
				{
					_animator = GetComponent<Animator> ();
				}
				else
				{
					_animator = playerContext.myAnimator;	
				}
				
			}
			return _animator;
		}
	}

	public Rigidbody myRigidbody
	{
		get
		{
			if (_rigidbody == null)
			{
				// Unlike myAnimator, there is no fallback here when no context is attached.
				_rigidbody = playerContext.Rigidbody;
			}
			return _rigidbody;
		}
	}

	public override void InputHandle ()
	{
		if (!playerContext.contexIsActive) {
			return;
		}
		base.InputHandle ();
	}

	/// <summary>
	/// Makes name the only true Bool parameter: with bools A, B, C and name B, A and C become false
	/// and B true; an unknown name clears all of them.
	/// </summary>
	public void ToggleBool (string name)
	{
		for (int i = 0; i < myAnimator.parameterCount; i++) {
			if (myAnimator.parameters [i].type == AnimatorControllerParameterType.Bool) {
				if (myAnimator.parameters [i].name == name) {
					myAnimator.SetBool (name, true);
				} else {
					myAnimator.SetBool (myAnimator.parameters [i].name, false);
				}
			}
		}
	}

	public void SetAnimationFloat (string name)
	{
	}
	
	
}
