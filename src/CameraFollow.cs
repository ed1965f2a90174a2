/*
 * Moves the camera between preset CameraData poses and tracks a target Transform while following.
 * The tween coroutine snapshots the current pose into the camera's own CameraData and lerps toward
 * an entry of Datas, raising CameraMoveOver at the end. In follow mode, each Update shifts the
 * camera by the target's horizontal motion. It also blends height, depth and field of view between
 * Datas[CurrentPodIndex] and Datas[0] based on the target's height.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(Camera))]
public class CameraFollow : BaseMonoBehaviorSceneSingleton<CameraFollow>
{
    public Transform target;
    public bool _follow_Y = true;

    [Range(0.1f, 0.9f)]
    public float followSpeed;
    public bool followTarget;

    /// <summary>
    /// Target position from the previous follow frame; Cal_Pos subtracts it to get this frame's
    /// motion.
    /// </summary>
    Vector3 _oTargetPos;
    float posX_Increment;
    float posY_Increment;

    Camera cameraObj;

    [Header("镜头参数")]
    public List<CameraData> Datas;

    CameraData targetData;
    CameraData oldTargtData;

    /// <summary>
    /// Index into Datas used as the blend start in follow mode, so it must stay within Datas.
    /// </summary>
    public int CurrentPodIndex;
    void Start()
    {
    }

    void Update()
    {
        if (followTarget)
        {
            Cal_Pos();
        }
    }

    private void LateUpdate()
    {

    }

    /// <summary>
    /// cameraObj is only assigned here. The added CameraData later holds the pose a tween starts
    /// from.
    /// </summary>
    void PrepareTest()
    {
        cameraObj = GetComponent<Camera>();

        oldTargtData = gameObject.AddComponent<CameraData>();
    }

    /// <summary>
    /// Stops following so Update cannot fight the tween, then moves to Datas[2] over 0.5 seconds.
    /// </summary>
    public void GoMainMuneMove()
    {
        if (cameraObj == null)
        {
            PrepareTest();
        }
        followTarget = false;
        StartCoroutine(StartOneCameraMove(0.5f, 2));
    }

    /// <summary>
    /// Tweens to Datas[posIndex] while setting the follow blend to start from the next entry. It
    /// needs cameraObj already set by GoMainMuneMove.
    /// </summary>
    public void PrePareOneJump(int posIndex)
    {
        CurrentPodIndex = posIndex + 1;
       StartCoroutine(StartOneCameraMove(0.45f, posIndex));
    }

    /// <summary>
    /// Resets the previous position to the target's current one, so the first follow frame sees
    /// zero motion. target must not be null.
    /// </summary>
    public void StartFollow()
    {
        followTarget = true;
        _oTargetPos = target.position;
    }
    public void StopFollow()
    {
        followTarget = false;
    }

    public void StopFollow_Y()
    {
        _follow_Y = false;
    }

    /// <summary>
    /// Snapshots the current pose into the CameraData found on this object, which is the start
    /// point for MoveTargetData.
    /// </summary>
    void SetMoveTarget(int targetDataIndex)
    {
        targetData = Datas[targetDataIndex];
        oldTargtData = GetComponent<CameraData>();
        oldTargtData.pos = transform.position;
        oldTargtData.feildOfView = cameraObj.fieldOfView;
        oldTargtData.ratotion = transform.eulerAngles;
    }

    /// <summary>
    /// The Lerp calls clamp t to 0..1, so a value past 1 lands exactly on the target pose.
    /// </summary>
    void MoveTargetData(float lerpValue)
    {
        transform.position = Vector3.Lerp(oldTargtData.pos, targetData.pos, lerpValue);

        transform.rotation = Quaternion.Lerp(Quaternion.Euler(oldTargtData.ratotion), Quaternion.Euler(targetData.ratotion), lerpValue);

        cameraObj.fieldOfView = Mathf.Lerp(oldTargtData.feildOfView, targetData.feildOfView, lerpValue);
    }
    /// <summary>
    /// Applies posX as a relative x shift and takes only y and z from the lerp. It also lerps field
    /// of view, and rotation is left alone.
    /// </summary>
    void MoveTargetData(float lerpValue, float posX)
    {
        transform.position += new Vector3(posX, 0, 0);
        //#2018.6.11 修复跳v字时镜头差异范围过大，在左右晃动导致看不到高点
        Vector3 temp = Vector3.Lerp(oldTargtData.pos, targetData.pos, lerpValue);
        transform.position = new Vector3(transform.position.x, temp.y, temp.z);

        cameraObj.fieldOfView = Mathf.Lerp(oldTargtData.feildOfView, targetData.feildOfView, lerpValue);
    }

    public event BaseDelegateEmpty CameraMoveOver;
    /// <summary>
    /// Example: with totalTime 0.5 and frames of 0.2 seconds, the steps are 0.4, 0.8 and then 1.2,
    /// which clamps to 1. The event fires after that last frame.
    /// </summary>
    IEnumerator StartOneCameraMove(float totalTime, int targetDataIndex)
    {
        float usedTime = 0;
        SetMoveTarget(targetDataIndex);
        while (usedTime < totalTime)
        {
            usedTime += Time.deltaTime;
            MoveTargetData(usedTime / totalTime);
            yield return null;
        }
        if (CameraMoveOver != null && CameraMoveOver.GetInvocationList().Length > 0)
        {
            CameraMoveOver();
        }
    }
    int Cal_PosIndex()
    {
        return PosManager.instance.Cal_PosIndex(target.position.y);
    }
    /// <summary>
    /// Computes the delta before overwriting the previous position. The x step runs before the
    /// blend, which keeps x and sets y and z.
    /// </summary>
    void Cal_Pos()
    {
        posX_Increment = (target.transform.position - _oTargetPos).x;
        posY_Increment = (target.transform.position - _oTargetPos).y;
        _oTargetPos = target.transform.position;
        MovePosX();
        MoveBetweenData();
    }
    void MovePosX()
    {
        // Example: a target at x 600 px on a 1080 px screen is at 0.56, so the camera shifts. The
        // shift is applied even when the delta is negative.
        Vector3 temp = transform.position;
        temp += new Vector3(posX_Increment, 0, 0);
        //这个判定很重要，只在目标走到屏幕中央以右时候才会触发镜头跟随，保证了任何情况下走在镜头前(右侧)，最终版保留
        if (Camera.main.WorldToScreenPoint(target.position).x / Screen.width >= 0.5f)
        {
            transform.position = temp;
        }
    }
    void MovePosY()
    {
        transform.position += new Vector3(0, posY_Increment, 0);
    }
    /// <summary>
    /// Blends from Datas[CurrentPodIndex] to Datas[0] by a factor from PosManager based on the
    /// target's height, keeping the camera's x. Rotation is not touched.
    /// </summary>
    void MoveBetweenData()
    {
        oldTargtData = Datas[CurrentPodIndex];

        targetData = Datas[0];

        float lerpValue = PosManager.instance.Cal_LerpValue(CurrentPodIndex, 0, target.transform.position.y);

        Vector3 tempPos = transform.position;

        Vector3 temp = Vector3.Lerp(oldTargtData.pos, targetData.pos, lerpValue);
        transform.position = new Vector3(tempPos.x, temp.y, temp.z);

        cameraObj.fieldOfView = Mathf.Lerp(oldTargtData.feildOfView, targetData.feildOfView, lerpValue);
    }

    bool _onChange;
    float _changeTime;
    /// <summary>
    /// During an active ramp, the switch is deferred rather than dropped.
    /// </summary>
    public void ChangeTarget(Transform newTarget, float changeTime)
    {
        if (!_onChange)
        {
            target = newTarget;
            _changeTime = changeTime;
            StartCoroutine(IEnumerator_ChangeTagert(changeTime));

        }
        else
        {
            StartCoroutine(IEnumerator_NextChange(newTarget, changeTime));
        }
    }

    /// <summary>
    /// The wait length is read from _changeTime when the coroutine starts, which is the ramp time
    /// still remaining plus 0.1 seconds.
    /// </summary>
    IEnumerator IEnumerator_NextChange(Transform nextTarget, float changeTime)
    {
        yield return new WaitForSeconds(_changeTime + 0.1f);
        target = nextTarget;
        _changeTime = changeTime;
        StartCoroutine(IEnumerator_ChangeTagert(changeTime));
    }

    /// <summary>
    /// followSpeed climbs from 0 by 0.09/changTime every 0.1 seconds until it reaches 0.9. That is
    /// about 10·changTime steps, so about changTime seconds; for example, 1 second gives roughly
    /// ten steps.
    /// </summary>
    IEnumerator IEnumerator_ChangeTagert(float changTime)
    {
        instance.followSpeed = 0.0f;
        float increment = 0.09f / changTime;
        _onChange = true;
        while (instance.followSpeed < 0.9)
        {
            yield return new WaitForSeconds(0.1f);
            instance.followSpeed += increment;
            _changeTime -= 0.1f;
        }
        _onChange = false;
    }
}
