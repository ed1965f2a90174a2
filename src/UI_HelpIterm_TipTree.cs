/*
 * Runs a help step that turns the main camera toward a target view, highlights an area at water
 * level, and hands control back to the player afterwards. Show starts a ShowTime countdown and a
 * camera move from a recorded view to targetCameraData. When the countdown ends, the old and
 * target views are swapped and the same coroutine moves the camera back. FinishShow runs once a
 * move ends after ShowTime has passed; it hides the tip, swaps the views back and either resumes
 * the player context or starts a jump.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_HelpIterm_TipTree : UI_HelpIterm
{
    private GameObject _highLightPlane;
    /// <summary>
    /// Fetched from EdgeControll on first use and cached.
    /// </summary>
    public GameObject highLightPlane 
    {
        get {
            if (_highLightPlane==null)
            {
                _highLightPlane = EdgeControll.instance.hightLightPlane;
            }
            return _highLightPlane;
        }
    }


    public CameraData targetCameraData;

    private bool inCameraMove;
    private CameraData oldCameraData;
    public bool Showing;

    public override void Show()
    {
        Showing = true;
        CamereMoveToTargt();
        DrawHighLightArea();
        StartCoroutine(ShowingCount());
    }

    private void DrawHighLightArea()
    {
        // The scale comes from the EdgeControll distance divided by 10; for example, a distance of
        // 20 gives a uniform scale of 2.
        highLightPlane.transform.localScale = Vector3.one * EdgeControll.instance.CalDis() / 10;
        highLightPlane.SetActive(true);
        // x and z come from the center object. y works out to the water's y plus 0.1; for example,
        // water at 3 places the plane at 3.1.
        highLightPlane.transform.position = EdgeControll.instance.centerObj.transform.position + new Vector3(0, (WaterCollision.instance.gameObject.transform.position.y - EdgeControll.instance.centerObj.transform.position.y)+0.1f,0);

        // Only the English sprite is assigned, so Chinese mode keeps whatever sprite the plane
        // already has.
        if(!MonoBehaviorSingletonCarrier.instance.ChineseMode)
        {
            highLightPlane.GetComponentInChildren<SpriteRenderer>().sprite = UI_E;
        }
    }

    /// <summary>
    /// Once shakeDuring seconds have passed, the plane toggles on every frame until Showing becomes
    /// false.
    /// </summary>
    IEnumerator ShakeImg(float shakeDuring)
    {
        float shakeTimeStamp = Time.time;
        while(Showing)
        {
            yield return null;
            if(Time.time - shakeTimeStamp >=shakeDuring)
            {
                highLightPlane.SetActive(!highLightPlane.activeSelf);
            } 
        }
    }

    IEnumerator ShowingCount()
    {
        ShowTimeStamp = Time.time;
        while (Time.time - ShowTimeStamp < ShowTime)
        {
            yield return null;
        }
        CamereMoveBack();
    }
    /// <summary>
    /// Swapping again puts the views back in outbound order after CamereMoveBack reversed them.
    /// </summary>
    public void FinishShow()
    {
        Debug.Log("结束演示");
        Hide();
        Showing = false;
        CameraData temp = oldCameraData;
        oldCameraData = targetCameraData;
        targetCameraData = temp;
    
        // If mouse button 0 is still held, the player context is reactivated; otherwise a safe
        // jump starts.
        if(Input.GetMouseButton(0))
        {
            PlayerControll.instance.player.GetComponent<BasePlayerContext>().contexIsActive = true;
        }
        else
        {
            Debug.Log("發射");
            PlayerControll.instance.player.GetComponent<OnGroundState>().StartOneSafeJump();
        }

    }
    public override void Call_NextTip()
    {
        base.Call_NextTip();
    }

    public override void Handle_GameEvent(HelpMsg msg)
    {
        // Moves on only when a button-up message carries state 1.
        if(msg.isButtonUp && msg.whitchState==1)
        {
            nextTip.Show();
            GetComponentInParent<UI_Help>().currentTip = nextTip;
        }
    }

    #region 摄像机移动
    private void CamereMoveToTargt()
    {
        // Without a target on the tip itself, the CameraData on the highlight plane is used; if
        // neither exists, the camera does not move.
        if(targetCameraData==null)
        {
            targetCameraData = highLightPlane.GetComponent<CameraData>();
        }

        if(targetCameraData != null)
        {
            Debug.Log("start cameraMove");
            RecordData();
            inCameraMove = true;
            timeStamp = Time.time;
            StartCoroutine(StartCameraMove());
        }
    }
    private void CamereMoveBack()
    {
        if (targetCameraData != null)
        {
            Debug.Log("start cameraMove");
            inCameraMove = true;
            timeStamp = Time.time;
            CameraData temp;
            temp = oldCameraData;
            // The swap lets StartCameraMove lerp in the other direction without a separate
            // routine.
            oldCameraData = targetCameraData;
            targetCameraData = temp;
            StartCoroutine(StartCameraMove());
        }
    }

    public float moveTime;
    public override void Hide()
    {
        base.Hide();
        highLightPlane.SetActive(false);
        Showing = false;
    }
    IEnumerator StartCameraMove()
    {
        Debug.Log(Time.time - timeStamp +" " + Showing);
        // The start time is reset here, so the value set by the caller only feeds the log above.
        timeStamp = Time.time;

        // Hide clears Showing, which ends the loop early. The fraction is elapsed time over
        // moveTime; for example, 0.25 seconds into a 0.5-second move gives 0.5. The final frame
        // may stop short of 1.
        while (Time.time - timeStamp < moveTime && Showing)
        {
            yield return null;
            MoveTargetData((Time.time - timeStamp)/moveTime, oldCameraData, targetCameraData, Camera.main);
        }

        // After the outbound move this check normally fails, because less than ShowTime has
        // passed; after the return move, which starts at ShowTime, it passes and the tip finishes.
        if (Time.time - ShowTimeStamp >ShowTime)
        {
            FinishShow();
        }
    }
    void MoveTargetData(float lerpValue,CameraData oldTargtData, CameraData targetData, Camera cameraObj)
    {
        Debug.Log("Move Camera");
        cameraObj.transform.position = Vector3.Lerp(oldTargtData.pos, targetData.pos, lerpValue);
        cameraObj.transform.rotation = Quaternion.Lerp(Quaternion.Euler(oldTargtData.ratotion), Quaternion.Euler(targetData.ratotion), lerpValue);
        cameraObj.fieldOfView = Mathf.Lerp(oldTargtData.feildOfView, targetData.feildOfView, lerpValue);

        if (lerpValue >= 1)
        {
            inCameraMove = false;
        }

    }

    void RecordData()
    {
        // The CameraData on this object is created on first use and overwritten on each recording.
        CameraData originData = transform.GetComponent<CameraData>();
        if (originData == null)
        {
            originData = gameObject.AddComponent<CameraData>();
        }
        originData.pos = Camera.main.transform.position;
        originData.feildOfView = Camera.main.GetComponent<Camera>().fieldOfView;
        originData.ratotion = Camera.main.transform.eulerAngles;
        oldCameraData = originData;
    }
    #endregion

    /// <summary>
    /// Set when the countdown starts and read both there and after each camera move.
    /// </summary>
    private float ShowTimeStamp;
    float timeStamp;
}
