/*
 * Holds two floats per position, one for front jumps and one for back jumps.
 */
using UnityEngine;

public class JumpPosData : MonoBehaviour
{
	public float jumpDir_Front;
	
	public float jumpDir_Back;
	

}
