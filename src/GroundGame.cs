using UnityEngine;

/// <summary>
/// Its index is not used here.
/// </summary>
public class GroundGame : MonoBehaviour
{
	public int index;
	
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
