/*
 * Holds a list of star images and a list of target text labels.
 */
using UnityEngine;

using UnityEngine.UI;

using System.Collections.Generic;


public class UI_ShowTarget {

	public List<Image> stars;

	public List<Text> targetText;

	void Start () {
	
	}
	
	void Update () {
	
	}
}
