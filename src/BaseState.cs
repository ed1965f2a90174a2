/*
 * Base MonoBehaviour for states held by a BaseContext: Enter and Exit toggle enabled, the context
 * is found once on the same GameObject and then reused, and InputHandle turns the left mouse
 * button's state into one of four virtual callbacks on each call.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class BaseState : MonoBehaviour
{
	private BaseContext _context;
	
	public BaseContext context
	{
		get
		{
			if (_context == null)
			{
				_context = gameObject.GetComponent<BaseContext> ();
			}
			
			return _context;
		}
	}
	
	public virtual void Enter ()
	{
		enabled = true;
	}
	
	public virtual void Exit ()
	{
		enabled = false;
	}

	public virtual void GoNext ()
	{
	}

	public virtual void InputHandle ()
	{
		// Checked in the order press, release, hold, idle, so exactly one callback fires per call;
		// a press over UI is dropped, while releases are never filtered.
		if (Input.GetMouseButtonDown (0))
		{
			if (TestUI ())
				return;
			MouseButtonDown ();
		} else if (Input.GetMouseButtonUp (0))
		{
			MouseButtonUp ();
		} else if (Input.GetMouseButton (0))
		{
			MouseButtonKeepDown ();
		} else
		{
			MouseButtonKeepUp ();
		}
		
	}

	public virtual void MouseButtonDown ()
	{
		
	}

	public virtual void MouseButtonUp ()
	{
	
	}

	public virtual void MouseButtonKeepDown ()
	{
	
	}

	public virtual void MouseButtonKeepUp ()
	{
	
	}
	/// <summary>
	/// True when a raycast at the mouse position through the current EventSystem hits anything;
	/// false when there is no EventSystem.
	/// </summary>
	public bool TestUI ()
	{
		if (EventSystem.current == null)
			return false;

		PointerEventData eventData = new PointerEventData (EventSystem.current);
		eventData.position = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
		
		List<RaycastResult> results = new List<RaycastResult> ();
		
		EventSystem.current.RaycastAll (eventData, results);
		
		return results.Count > 0;
	}
}
