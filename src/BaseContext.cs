/*
 * Hosts a state machine on a GameObject: changState fetches or adds the T component, exits the
 * current state, then enters the new one, so asking for the current type exits and re-enters it.
 */
using UnityEngine;

public class BaseContext : MonoBehaviour
{
	/// <summary>
	/// State.
	/// </summary>
	public BaseState currentState;
	bool _didEnter = false;
	
	public virtual void changState<T> () where T : BaseState
	{
		// Only adds T when no component of that type is attached yet, so repeated switches reuse
		// the same component.
		BaseState state = gameObject.GetComponent<T> ();
		if (state == null) {
			state = this.gameObject.AddComponent<T> ();
		}
		if (currentState != null) {
			currentState.Exit ();
		}
		currentState = state;
		currentState.Enter ();
	}
	
	public virtual bool CheckCurrentState<T> () where T : BaseState
	{
		if (currentState is T) {
			return true;
		}
		else
			return false;

	}

	public virtual void Enter ()
	{
		if (!_didEnter) {
			_didEnter = true;
		}
		enabled = true;
	}
	
	public virtual void Exit ()
	{
		_didEnter = false;
	}
}
