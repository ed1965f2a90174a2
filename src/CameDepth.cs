using UnityEngine;

public class CameDepth : MonoBehaviour {

    // Use this for initialization
    private void OnEnable()
    {
        // Adds depth with OR so that modes other code has already set are kept.
        GetComponent<Camera>().depthTextureMode |= DepthTextureMode.Depth;
    }
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
