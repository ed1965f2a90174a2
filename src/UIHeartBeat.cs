/*
 * Pulses the object's scale for as long as it is enabled. Enabling resets the scale to one and
 * starts an endless DOTween yoyo toward (scale, scale, 1) over circleTime seconds. Disabling kills
 * that tween.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIHeartBeat : MonoBehaviour {

    [Range(0f, 2f)]
    public float scale;
    private float oldScale;
    [Range(0f, 2f)]
    public float circleTime;
    private float oldCircleTime;


    private Tweener _tweener;

    private void OnEnable()
    {
        oldScale = scale;
        oldCircleTime = circleTime;

        // The killed tween leaves the scale mid-pulse, so resetting here makes every enable start
        // from the same size.
        transform.localScale = Vector3.one;
        _tweener = transform.DOScale(new Vector3(scale, scale, 1), circleTime).SetLoops(-1,LoopType.Yoyo);
    }

    private void OnDisable()
    {
        _tweener.Kill();
    }

    // Use this for initialization
    void Awake()
    {

    }

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
