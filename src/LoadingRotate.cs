using UnityEngine;
using DG.Tweening;

public class LoadingRotate : MonoBehaviour 
{
	public float speed;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Rotating by speed times deltaTime keeps the spin independent of frame rate.
		transform.Rotate (new Vector3 (0, 0, -speed * Time.deltaTime));
	}

}
