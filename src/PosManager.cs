/*
 * Reads jump positions from its children: each child is a position whose foot markers are found by
 * the names CreatPos gives them. Cal_PosIndex and Cal_LerpValue map a height onto the children's y
 * values so callers can interpolate between positions.
 */
using UnityEngine;

public class PosManager : BaseMonoBehaviorSceneSingleton<PosManager>
{
	private int PosCout = -1;
	
	
	public Transform getLFoot(bool front, int posIndex)
	{
		if(front)
		{
			return transform.GetChild(posIndex).Find("FLFoot");
		}
		else
		{
			return transform.GetChild(posIndex).Find("BLFoot");
		}
	}

	public Transform getRFoot(bool front, int posIndex)
	{
		if(front)
		{
			return transform.GetChild(posIndex).Find("FRFoot");
		}
		else
		{
			return transform.GetChild(posIndex).Find("BRFoot");
		}
	}
	

	public Vector3 getPos (int posIndex)
	{
		return transform.GetChild(posIndex).position;
	}

	public Vector3 getPos (bool front, int posIndex)
	{
		float posX;
		
		if(front)
		{
		// x comes from the left foot marker, y and z from the position itself.
		posX = transform.GetChild(posIndex).Find("FLFoot").position.x;
		}
		else
		{
			posX = transform.GetChild(posIndex).Find("BLFoot").position.x;
		}
		
		return new Vector3(posX, transform.GetChild(posIndex).position.y, transform.GetChild(posIndex).position.z);
	}


	public int GetPosCount ()
	{
		return PosCout;
	}


	/// <summary>
	/// The scan expects heights rising with child order: at or below child 0 gives 0, at or above
	/// child 3 gives 4, otherwise the first i with child i-1 below y and child i at or above it, so
	/// heights 0, 1, 2, 3 and y 1.5 give 2.
	/// </summary>
	public int Cal_PosIndex (float y)
	{
		if(y <= transform.GetChild(0).position.y)
		{
			return 0;
		}

		if(y >= transform.GetChild(3).position.y)
		{
			return 4;
		}
		
		for (int i = 1; i < transform.childCount; i++) {
			if(y > transform.GetChild(i-1).position.y)
			{
				if(y <= transform.GetChild(i).position.y)
				{
					return i;
				}
			}
		}

		return 0;
	}

	public float Cal_LerpValue (int targetA, int targetB, float y)
	{
		 // Fraction of the way from A to B in y: A at 2, B at 4 and y 3 give (2 - 3) / (2 - 4) =
		 // 0.5; equal heights give an infinite or NaN result.
		 return (transform.GetChild(targetA).position.y - y) / (transform.GetChild(targetA).position.y - transform.GetChild(targetB).position.y);
	}
}
