/*
 * Bobs a coin up and down around its starting height and collects it when the player enters its
 * trigger while airborne, updating jump counters and playing the coin sound.
 */
using UnityEngine;

public class CoinCollision : MonoBehaviour
{
    [Range(0, 10)]
    public float WaveSpeed;
    [Range(0, 1)]
    public float WaveHigh;
    float A;
    public float Yoffest;
    /// <summary>
    /// Baseline height; the wave offset is added to it each frame rather than accumulated.
    /// </summary>
    public float oldY;//记录上次物体所在位置
    [HideInInspector]
    public bool _moveWithWave = true;
    // Use this for initialization
    void Start()
    {
        oldY = transform.position.y;
    }
    public void ReStartFloat()
    {
        // Must be called after the coin is repositioned so the bobbing centres on the new height.
        oldY = transform.position.y;
        _moveWithWave = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (_moveWithWave)
        {
            // Amplitude drifts slowly: with WaveHigh 0.5 it ranges from 0.15 (sin term 0) to 0.65
            // (sin term 1).
            A = (Mathf.Abs(Mathf.Sin(Time.time / 10)) + 0.3f) * WaveHigh;
            Yoffest = Mathf.Sin(Time.time * WaveSpeed) * A;
            // Only y changes; x and z keep whatever was set externally.
            transform.position = new Vector3(transform.position.x, oldY + Yoffest, transform.position.z);
        }

    }
    void OnCollisionEnter(Collision collision)
    {
        Debug.Log(1111111);
    }


    private void OnTriggerEnter(Collider other)
    {
        // Coins are collected only while the player's OnSkyState component is enabled.
        if (PlayerControll.instance.player.GetComponent<OnSkyState>().enabled)
        {
            gameObject.SetActive(false);
            JumpJudger.instance.getCoin++;
            JumpJudger.instance.GetCoinsByOneJump++;
            AudioManager.instance.soundFX.playCoinClip();
        }

    }
}
