/*
 * Builds a jump position: copies the pos prefab at playPos and gives it four foot markers, FLFoot
 * and FRFoot copied first, then BLFoot and BRFoot copied after playPos is turned 180 degrees about
 * y. PosManager finds the markers by these names.
 */
using UnityEngine;

public class CreatPos : MonoBehaviour
{
	public Transform playPos;
	
	public GameObject pos;
	
	public GameObject lFoot;
	
	public GameObject rFoot;

	/// <summary>
	/// creates a new pos with front and back feet under this transform.
	/// </summary>
	public void creatPos ()
	{
		GameObject newPos = Instantiate (pos, playPos.transform.position, pos.transform.rotation);
		
		GameObject frontLFoot = Instantiate (lFoot, lFoot.transform.position, lFoot.transform.rotation);
		GameObject frontRFoot = Instantiate (rFoot, rFoot.transform.position, rFoot.transform.rotation);
		frontLFoot.name = "FLFoot";
		frontRFoot.name = "FRFoot";
		frontRFoot.transform.parent = newPos.transform;
		frontLFoot.transform.parent = newPos.transform;
		
		// The two 180 degree turns cancel out, leaving playPos as it started once creatPos
		// returns.
		playPos.transform.Rotate (new Vector3 (0, 180, 0));
		
		GameObject backLFoot = Instantiate (lFoot, lFoot.transform.position, lFoot.transform.rotation);
		GameObject backRFoot = Instantiate (rFoot, rFoot.transform.position, rFoot.transform.rotation);
		backLFoot.name = "BLFoot";
		backRFoot.name = "BRFoot";
		backRFoot.transform.parent = newPos.transform;
		backLFoot.transform.parent = newPos.transform;
		
		playPos.transform.Rotate (new Vector3 (0, 180, 0));
		
		newPos.transform.parent = transform;
		// Counts children after parenting, so with two other children plus this one, childCount 3
		// names it Pos1.
		newPos.name = "Pos" + (transform.childCount - 2);
	}
}
