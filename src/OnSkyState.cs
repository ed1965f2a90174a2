/*
 * Drives the airborne phase of a jump by mixing physics spin with the Tuck animation. Enter moves
 * the centre of mass, adds the opening torque about -Z, caps angular speed from the selected trick
 * and starts judging and camera follow. A press runs the tuck and records the spin speed at the
 * first press as a baseline; holding boosts spin while it stays below that baseline scaled by the
 * trick's rotateEffect, and releasing reverses the tuck and may add counter-torque. Update polls
 * input through the base state and marks the body hittable once it starts to fall.
 */
using DG.Tweening;
using RootMotion.Dynamics;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OnSkyState : BasePlayerState
{
    public Transform centerOfBody;
    public Transform buttom;
    public bool hitAble;
    private bool onTuck = false;
    private float _safeActRange = 0.1f;
    private bool firstTouchDown = false;
    PuppetMaster _puppetMaster;
    List<Muscle> muscles;
    List<float> weights;
    private float _touchTime;
    private int _touchTimeIndex;
    /// <summary>
    /// Spin speed at the first press of this flight; -1 means not yet recorded, which Enter
    /// restores and MouseButtonKeepUp checks through angleV &gt; 0.
    /// </summary>
    float angleV = -1;
    int[] muscleIndexs = { 1, 2, 3, 4, 5, 6 };
	
	float _baseTuckTime = 0.5f;
	
    public override void Enter()
    {
        base.Enter();
        playerContext.contexIsActive = true;
        GameControll.instance.OnGame2UI_Help(new HelpMsg(true, 1));
        // Rigidbody.centerOfMass is in local space, so the world point is converted and the body
        // spins around centerOfBody.
        myRigidbody.centerOfMass = transform.InverseTransformPoint(centerOfBody.position);
        myRigidbody.AddTorque(-Vector3.forward * GetComponent<PlayerProperty>().rotateSkill);
        angleV = -1;
        playerContext.hitAble = false;
        JumpJudger.instance.JudgePerPare();
        JumpJudger.instance.JudgeStart();
        playerContext.puppetMaster.mode = PuppetMaster.Mode.Active;
        CameraFollow.instance.ChangeTarget(centerOfBody, 1);
        CameraFollow.instance.StartFollow();
        firstTouchDown = true;
        // Physics clamps angular speed to this value, which also bounds the boosts applied in
        // MouseButtonKeepDown.
        GetComponent<Rigidbody>().maxAngularVelocity = TrickManger.instance.GetTrickData().actMaxAngularVelocity;
        _puppetMaster = playerContext.puppetMaster;
        muscles = new List<Muscle>();
        weights = new List<float>();
        int id = 0;
        for (int i = 0; i < muscleIndexs.Length; i++)
        {
            id = muscleIndexs[i];
            muscles.Add(_puppetMaster.muscles[id]);
            weights.Add(_puppetMaster.muscles[id].props.pinWeight);
        }
        
    }

    public override void Exit()
    {
        base.Exit();
        ToggleBool("");
    }

    public void StopMove()
    {
        GetComponent<Rigidbody>().velocity = Vector3.zero;
        GetComponent<Rigidbody>().useGravity = false;
        myRigidbody.isKinematic = true;
    }

    public override void MouseButtonDown()
    {
        GameControll.instance.OnGame2UI_Help(new HelpMsg(false, 1));
        ToggleBool(StaticValue.ParameterName_All2PickUP);
        // PickUpSpeed is 1 while pressing, -1 after release in PickOff, and 0 when a held handler
        // stops at either end of the Tuck clip.
        myAnimator.SetFloat(StaticValue.ParameterName_PickUpSpeed, 1);
        _touchTime = Time.time;
        _touchTimeIndex++;
        onTuck = true;
        // Only the first press after Enter sets the baseline; later presses keep it.
        if (angleV < 0)
        {
            angleV = GetComponent<Rigidbody>().angularVelocity.magnitude;
        }
        
        
        if (firstTouchDown)
        {

            firstTouchDown = false;
            GameControll.instance.OnGame2UI_Help(new HelpMsg(false, 1));
        }

    }

    public override void MouseButtonUp()
    {
        GameControll.instance.OnGame2UI_Help(new HelpMsg(true, 1));
        PickOff();
    }

    private void Tighten(float lerpValue)
    {
    }

    private void Release()
    {
    }

    /// <summary>
    /// Releases the tuck once _baseTuckTime has passed since touchTime, unless a newer press has
    /// bumped _touchTimeIndex in the meantime.
    /// </summary>
    IEnumerator Y_PickOff(float touchTime, int touchIndex)
    {
        while (Time.time - touchTime < _baseTuckTime)
            yield return null;
            if (touchIndex == _touchTimeIndex)
                {
                PickOff();
                };
    }

    void PickOff()
    {
        onTuck = false;
        ToggleBool("");
        myAnimator.SetFloat(StaticValue.ParameterName_PickUpSpeed, -1);
    }

    IEnumerator SetPin()
    {
        yield return null;
    }

    public override void MouseButtonKeepDown()
    {
        float v = GetComponent<Rigidbody>().angularVelocity.magnitude;
        // Boosting runs only below baseline times rotateEffect; e.g. baseline 4 with rotateEffect
        // 1.5 allows boosts up to 6, still under the maxAngularVelocity cap.
        if (v < angleV * TrickManger.instance.GetTrickData().rotateEffect)
        {
            if (myAnimator.GetCurrentAnimatorStateInfo(0).IsTag("Tuck"))
            {
                // Factor grows with tuck progress and never drops below 1: rotateUpSkill 2 at
                // normalizedTime 0.3 gives 0.6, raised to 1 (no change), and at 0.8 gives 1.6,
                // applied every frame.
                GetComponent<Rigidbody>().angularVelocity *= Mathf.Max(1, GetComponent<PlayerProperty>().rotateUpSkill * myAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime);
                Tighten(myAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime);
            }
        }
        else
        {
        }

        // Past 90% of the Tuck clip the speed goes to 0 so the pose holds while the button stays
        // down.
        if (myAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime > 1 - _safeActRange)
        {
            if (myAnimator.GetCurrentAnimatorStateInfo(0).IsTag("Tuck"))
            {
                myAnimator.SetFloat(StaticValue.ParameterName_PickUpSpeed, 0);
            }
        }
    }

    public override void MouseButtonKeepUp()
    {
        float v = GetComponent<Rigidbody>().angularVelocity.magnitude;
        // After release, spin faster than the baseline gets torque about +Z, opposite in sign to
        // the torque from Enter, unless the trick sets TuckDistance_Back.
        if (v > angleV && angleV > 0)
        {
            if (!playerContext.trickData.TuckDistance_Back)
                myRigidbody.AddTorque(Vector3.forward * GetComponent<PlayerProperty>().rotateUpSkill);
        }
        else
        {
        }

        if (myAnimator.GetCurrentAnimatorStateInfo(0).IsTag("Tuck"))
        {
            Tighten(myAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime);
        }

        // Once the reversed Tuck clip is back inside its first 10% and no press is active, it
        // stops there and fires PickUp2PickOff.
        if (myAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime < _safeActRange)
        {
            if (myAnimator.GetCurrentAnimatorStateInfo(0).IsTag("Tuck") && !onTuck)
            {
                myAnimator.SetFloat(StaticValue.ParameterName_PickUpSpeed, 0);
                ToggleBool(StaticValue.ParameterName_PickUp2PickOff);
            }
        }

    }

    void Update()
    {
        InputHandle();
        // Enter cleared hitAble; it turns on once vertical velocity goes negative, after the top
        // of the jump.
        if (!playerContext.hitAble)
        {
            if (myRigidbody.velocity.y < 0)
            {
                playerContext.hitAble = true;
            }
        }
    }

}
