using UnityEngine;

/// <summary>
/// Logs every frame whether this rect overlaps its canvas.
/// </summary>
public class UI_JudgeInShowRect : MonoBehaviour 
{

	void Start () {
	
	}
	
	void Update () 
	{
		if(GetComponent<RectTransform>() != null && GetComponentInParent<Canvas>() != null)
		Judge(GetComponent<RectTransform>() , GetComponentInParent<Canvas>());
	}

	public void Judge(RectTransform target, Canvas canvas)
	{
		// The target's rect is moved into the canvas's local space, where the canvas rect lies.
		Rect rt = target.rect;
		Vector3 p = canvas.transform.InverseTransformPoint(target.position);
		rt.x += p.x;
		rt.y += p.y;
		Rect rt2 =canvas.GetComponent<RectTransform>().rect;

		if(rt.Overlaps(rt2))
		{
			Debug.Log(target.name + "在画布中");
		}
		else
		{
			Debug.Log(target.name + "在画布外");
		}
	}


}
