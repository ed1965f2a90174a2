/*
 * Tilts the object by Zoffest about Z, then swings it to -Zoffest and back endlessly, taking time
 * seconds per leg.
 */
using DG.Tweening;
using UnityEngine;
/// <summary>
/// 场景中飞舞的背景物
/// </summary>
public class TumblerEffect : MonoBehaviour
{
    [Range(-60, 60)]
    public float Zoffest;

    [Range(0, 2)]
    public float time;

    // Use this for initialization
    void Start()
    {
        transform.Rotate(new Vector3(0, 0, Zoffest));
        transform.DORotate(transform.eulerAngles + new Vector3(0, 0, -2 * Zoffest), time).SetLoops(-1,LoopType.Yoyo);
    }
}
