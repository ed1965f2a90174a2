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
		// Both rects are in their own local space, so the test ignores position.
		Rect rt = target.rect;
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
