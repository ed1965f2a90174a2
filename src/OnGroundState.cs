/*
 * Player state for standing at the jump spot. The first press starts the squat animation, shows
 * the jump direction and starts a rocking tween. Release launches the jump at once after a hold of
 * at least _baseSquatTime, or else after waiting out the rest of it. JumpToSky fades out the foot
 * IK over the trick's jumpTime, then enables gravity, launches the rigidbody along the captured
 * direction at jumpSkill speed and switches to OnSkyState while playing. touchTimeIndex limits
 * each entry to one press and release.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using RootMotion.FinalIK;

public class OnGroundState : BasePlayerState
{
    public Transform jumpDirection;
    public FullBodyBipedIK bipedIK;

    public override void InputHandle()
    {
        base.InputHandle();
    }

    Vector3 _jumpDirection;

    Tweener _rockBodyTweener = null;

    public override void Enter()
    {
        base.Enter();

        jumpDirection.gameObject.SetActive(false);
        _didTouchDown = false;
        // Resetting these lets the press and release of this stay be handled again.
        touchTimeIndex = 0;

        if (bipedIK == null && playerContext.bipedIK != null)
            bipedIK = playerContext.bipedIK;
        ToggleBool(string.Empty);
        myAnimator.Play(StaticValue.StateName_Idle, 0);
        // Cleared so that Rockbody creates a fresh tween for this stay.
        _rockBodyTweener = null;

        GameControll.instance.OnGame2UI_Help(new HelpMsg(true, -1));


    }

    public override void Exit()
    {
        base.Exit();
        Debug.Log("game exit when player at ongroundstate");
        _rockBodyTweener.Kill();
    }

    bool _didTouchDown;
    float _touchTime;
    int touchTimeIndex;
    void Update()
    {
        InputHandle();
    }

    public override void MouseButtonDown()
    {
        // Presses after the first release are ignored.
        if (touchTimeIndex > 0)
        {
            return;
        }
        GameControll.instance.Game2UI_FirstTouchDown();
        GameControll.instance.OnGame2UI_Help(new HelpMsg(false, 0));

        ToggleBool(StaticValue.ParameterName_Idle2Squat);
        jumpDirection.gameObject.SetActive(true);
        Rockbody();
        _didTouchDown = true;
        _touchTime = Time.time;
        CameraFollow.instance._follow_Y = true;
        playerContext.puppetMaster.mode = RootMotion.Dynamics.PuppetMaster.Mode.Active;

    }

    public void Rockbody()
    {
        if (_rockBodyTweener == null)
        {
            // Rocks 30 degrees forward or back on x over one second and back again, looping until
            // killed.
            _rockBodyTweener =
            transform.DORotate(new Vector3((playerContext.trickData.frontOrBack) ? 30f : -30f, transform.rotation.eulerAngles.y, 0f), 1f, RotateMode.Fast)
                                                .SetLoops(-1, LoopType.Yoyo)
                                                .SetEase(Ease.InOutSine);
        }
    }

    private float _baseSquatTime = 0.5f;

    public override void MouseButtonUp()
    {
        // A release with no earlier press in this stay is ignored.
        if (!_didTouchDown)
        {
            return;
        }

        if (touchTimeIndex > 0)
        {
            return;
        }
        jumpDirection.gameObject.SetActive(false);
        touchTimeIndex++;

        float myTouchTime = Time.time - _touchTime;
        if (myTouchTime >= _baseSquatTime)
        {
            _rockBodyTweener.Kill();
            StartCoroutine(JumpToSky());
        }
        else
        {
            // A short hold waits out the rest: released after 0.2 s, the jump starts 0.3 s later.
            StartCoroutine(Jump(_baseSquatTime - myTouchTime));
        }
    }

    public void StartOneSafeJump()
    {
        Debug.Log("开始一个安全跳");
        StartCoroutine(JumpSafe((playerContext.trickData.frontOrBack) ? 15 : 15));
    }

    private IEnumerator JumpSafe(float safeAngle)
    {
        Debug.Log("安全角度" + safeAngle);
        // Waits until the x rotation is within 1 degree of the angle on either side, such as 15 or
        // 345 for 15, then releases as the player would; MouseButtonUp still needs an earlier
        // press.
        while (
            Mathf.Abs(this.gameObject.transform.rotation.eulerAngles.x - safeAngle) > 1
            &&
            (Mathf.Abs((360 - this.gameObject.transform.rotation.eulerAngles.x) - safeAngle) > 1)
        )
        {
            yield return null;
        }
        MouseButtonUp();
        yield break;
    }

    private IEnumerator Jump(float time)
    {
        yield return new WaitForSeconds(time);

        _rockBodyTweener.Kill();
        StartCoroutine(JumpToSky());
    }

    private IEnumerator JumpToSky()
    {
        ToggleBool(StaticValue.ParameterName_Squat2Jump);
        _rockBodyTweener.Kill();

        float jumpActTimeDown = playerContext.trickData.jumpTime;
        float jumpActTimeTotal = jumpActTimeDown;

        float lerpValue = 0;

        // Captured once, when the squat starts, so the launch uses the direction at that moment.
        _jumpDirection = jumpDirection.up;

        while (jumpActTimeDown > 0f)
        {
            yield return null;
            jumpActTimeDown -= Time.deltaTime;
            // lerpValue falls from 1 to 0, so the weight falls from about 2 to 0; with jumpTime
            // 0.4 it is 1 after 0.2 s.
            lerpValue = jumpActTimeDown / jumpActTimeTotal;
            bipedIK.solver.leftFootEffector.positionWeight = bipedIK.solver.leftFootEffector.rotationWeight = bipedIK.solver.rightFootEffector.positionWeight = bipedIK.solver.rightFootEffector.rotationWeight = lerpValue * 2f;
        }

        // Zeroed and untargeted afterwards so the feet are no longer held to the spot, even if the
        // last frame overshot.
        bipedIK.solver.leftFootEffector.positionWeight = bipedIK.solver.leftFootEffector.rotationWeight = bipedIK.solver.rightFootEffector.positionWeight = bipedIK.solver.rightFootEffector.rotationWeight = 0f;
        bipedIK.solver.leftFootEffector.target = null;
        bipedIK.solver.rightFootEffector.target = null;
        //End Jump Animation

        myRigidbody.useGravity = true;
        myRigidbody.velocity = Vector3.Normalize(_jumpDirection) * GetComponent<PlayerProperty>().jumpSkill;
        //转换为对空中状态
        if (GameControll.instance.gameState == GameState.Playing)
        {
            context.changState<OnSkyState>();
            yield break;
        }
    }
}
