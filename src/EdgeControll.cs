using UnityEngine;
using DG.Tweening;

public class EdgeControll : BaseMonoBehaviorSceneSingleton<EdgeControll>
{
	public Transform leftEdge;
	public Transform rightEdge;
	[HideInInspector]
	public Vector3 _leftPos;
	[HideInInspector]
	public Vector3 _rightPos;
	
	[HideInInspector]
	public Vector3 centerPos;
	
	private Vector3 _leftCurrentPos;
	private Vector3 _rightCurrentPos;
	
	/// <summary>
	/// Distance when game start
	/// </summary>
	public float startDis;
	
	public float getCloseValue = 1f;
	public Transform viewEdge;
	public Transform centerObj;
	
	public GameObject hightLightPlane;


	protected override void Awake ()
	{
		base.Awake ();

		_leftPos = leftEdge.position;
		// The right ledge is derived from the left one plus startDis on x; the right edge's scene
		// position is ignored.
		_rightPos = leftEdge.position + new Vector3 (startDis, 0, 0);
		
		centerPos = (_leftPos + _rightPos) / 2;
		
		_leftCurrentPos = _leftPos;
		_rightCurrentPos = _rightPos;
		
		RestEdge ();
	}
	
	void Start ()
	{
		transform.position = new Vector3 (transform.position.x, WaterCollision.instance.transform.position.y, transform.position.z);

		centerObj.transform.position = new Vector3 (centerPos.x, transform.position.y, centerPos.z);
	}

	/// <summary>
	/// Rests the edge.
	/// </summary>
	public void RestEdge ()
	{
		leftEdge.position = _leftPos;
		rightEdge.position = _rightPos;
		
		_leftCurrentPos = _leftPos;
		_rightCurrentPos = _rightPos;
		
	}

	/// <summary>
	/// when jump to the new pos, change pos.
	/// </summary>
	public void GetCloser ()
	{
		// Stops narrowing once the ledges are less than 5 units apart.
		if ((leftEdge.position - rightEdge.position).magnitude < 5) {
			return;
		}
		
		// Each call moves both ledges inward by getCloseValue: with a distance of 10 and a value
		// of 1, the gap becomes 8. The edges only move in PrepareOneJump.
		_leftCurrentPos = _leftCurrentPos + new Vector3 (getCloseValue, 0);
		_rightCurrentPos = _rightCurrentPos - new Vector3 (getCloseValue, 0);
		centerPos = (_leftCurrentPos + _rightCurrentPos) / 2;
	}
	
	/// <summary>
	/// Prepares the one jump.
	/// </summary>
	public void PrepareOneJump ()
	{		centerObj.transform.position = new Vector3 (centerPos.x,
			WaterCollision.instance.transform.position.y + 0.2f, centerPos.z);
		
		leftEdge.position = _leftCurrentPos;
		rightEdge.position = _rightCurrentPos;

		ResetRigidbody (centerObj.GetComponent<Rigidbody> ());
		ResetRigidbody (leftEdge.GetComponent<Rigidbody> ());
		ResetRigidbody (rightEdge.GetComponent<Rigidbody> ());

	}
	

	/// <summary>
	/// rest eage rigidbody velocity
	/// </summary>
	/// <param name="_rigidbody">Edge Rigidbody</param>
	private void ResetRigidbody (Rigidbody _rigidbody)
	{
		// The rotation, motion and drag are cleared so each jump starts from a still, upright
		// body.
		_rigidbody.transform.rotation = Quaternion.Euler (Vector3.zero);
		_rigidbody.angularVelocity = Vector3.zero;
		_rigidbody.velocity = Vector3.zero;
		
		
		_rigidbody.drag = 0;
		_rigidbody.angularDrag = 0;
	}

	/// <summary>
	/// for challenges calculate distance between two poses(left and right)
	/// </summary>
	/// <returns>The dis.</returns>
	public float CalDis ()
	{
		return Mathf.Abs (_leftCurrentPos.x - _rightCurrentPos.x);
	}

	/// <summary>
	/// Keeps a coin on the water side of viewEdge, off the cliff.
	/// </summary>
	public void CoinEdge (ref Vector3 pos)
	{
		if (viewEdge != null && pos.x < viewEdge.position.x) {
			pos.x = viewEdge.position.x;
		}
	}
}
