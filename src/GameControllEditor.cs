using UnityEngine;

/// <summary>
/// 游戏控制辅助
/// </summary>
public class GameControllEditor : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Space toggles pause: 0 becomes 1, and any other timeScale becomes 0.
            Time.timeScale = Time.timeScale == 0 ? 1 : 0;
        }
    }

    /// <summary>
    /// This stops the player's Rigidbody movement and spin at once.
    /// </summary>
    public void ClearV()
    {
        PlayerControll.instance.player.GetComponent<Rigidbody>().velocity = Vector3.zero;
        PlayerControll.instance.player.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
    }
}
