/*
 * Settles the player after the body reaches the water, by a scripted path or a buoyancy path
 * chosen in Enter. The scripted path eases velocity to zero, turns off gravity, then reparents the
 * body under centerOfBody and tweens that point upright and down to 0.8 below the water object,
 * swapping the parents back after upTime. The buoyancy path enables the test collider and buoyancy
 * and lets LateUpdate raise angular drag as the body rights itself. Exit resets velocities and
 * drag, disables buoyancy and restores the parents if the settle was cut short.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OnWaterState : BasePlayerState
{
    //test
    public Collider testCollider;
    public BuoyancyForce testBuoyancyForce;
    private bool OnTurnUp;
    public BuoyancyForce myBuoyancyForce;
    float testV;
    float entryV;
    /// <summary>
    /// Progress of righting from the entry tilt, 0 to 1, which sets the angular drag in LateUpdate.
    /// </summary>
    float turnUpBlend= 0.0f;
    Tween settleRotate, settleMove;
    [Header("人物转正的参数 X:最小旋转阻力 Y:最大旋转阻力 Z:开始加大阻力的分解值")]
    public Vector3 turnUpParameter = new Vector3(1, 5, 0);
    // Use this for initialization
    void Start()
    {
    }

    void Update()
    {
    }

    public override void Enter()
    {
        base.Enter();
        GameControll.instance.OnGame2UI_Help(new HelpMsg(true, 2));
        // Unless both the test collider and buoyancy are assigned, the scripted reset runs instead
        // of physics floating.
        if (testCollider == null || testBuoyancyForce == null)
        {
            // 0.7 s to bleed off motion, then 0.6 s until the parents are swapped back.
            StartCoroutine(RestPlayer(0.7f, 0.6f));
        }
        else
        {
            StartFloat();
        }


        // A body still in the Tuck pose is sent to the sea animation; the buoyancy path toggles
        // the same parameter in StartFloat.
        if (myAnimator.GetCurrentAnimatorStateInfo(0).IsTag("Tuck"))
        {
            ToggleBool(StaticValue.ParameterName_All2Sea);
        }
        playerContext.hitAble = false;
        CameraFollow.instance.StopFollow();
    }

    public override void Exit()
    {
        base.Exit();
        OnTurnUp = false;
        if (myBuoyancyForce != null)
        {
            myBuoyancyForce.enabled = false;
        }
        myRigidbody.angularVelocity = Vector3.zero;
        myRigidbody.velocity = Vector3.zero;
        myRigidbody.drag = 0;
        // 0.05 is Unity's default angular drag, so the rigidbody leaves with default damping.
        myRigidbody.angularDrag = 0.05f;
        // The settle stops with the state, and the parents stand as ShowReslt leaves them.
        StopAllCoroutines();
        settleRotate.Kill();
        settleMove.Kill();
        // True only between RestPlayer's reparent and ShowReslt's swap back.
        if (transform.parent == playerContext.centerOfBody)
        {
            transform.parent = playerContext.centerOfBody.parent;
            playerContext.centerOfBody.parent = this.transform;
        }
    }

    public override void MouseButtonUp()
    {
        base.MouseButtonUp();

    }

    /// <summary>
    /// 将人物摆正
    /// </summary>
    /// <param name="downTime">下降阻力动画时间</param>
    /// <param name="upTime">上升阻力动画时间</param>
    IEnumerator RestPlayer(float downTime, float upTime)
    {
        GameObject player = PlayerControll.instance.player;
        Vector3 oVelocity = GetComponent<Rigidbody>().velocity;
        Vector3 oAngularVelocity = GetComponent<Rigidbody>().angularVelocity;
        float countDownTime = downTime;

        while (countDownTime > 0)
        {
            countDownTime -= Time.deltaTime;
            // lerpValue falls from 1 to 0, so velocities shrink linearly; e.g. downTime 0.7 after
            // 0.35 s leaves half the entry speed, and a last step below zero is clamped by Lerp.
            float lerpValue = countDownTime / downTime;
            GetComponent<Rigidbody>().velocity = Vector3.Lerp(Vector3.zero, oVelocity, lerpValue);
            GetComponent<Rigidbody>().angularVelocity = Vector3.Lerp(Vector3.zero, oAngularVelocity, lerpValue);
            yield return null;
        }
        // Gravity goes off on the current player's rigidbody before the tweens take over the
        // height.
        player.GetComponent<Rigidbody>().useGravity = false;
        myAnimator.Play(StaticValue.StateName_IdleInSea);

        playerContext.centerOfBody.parent = this.transform.parent;
        // centerOfBody takes the body's old parent and the body becomes its child, so tweening
        // centerOfBody carries the body along.
        this.transform.parent = playerContext.centerOfBody;
        settleRotate = playerContext.centerOfBody.DORotate(new Vector3(0, 0, 0), 0.5f);
        // Ends 0.8 below the water object's y, with InCirc easing starting slowly.
        settleMove = playerContext.centerOfBody.DOMoveY(WaterCollision.instance.transform.position.y - 0.8f, 0.5f)
            .SetEase(Ease.InCirc);

        StartCoroutine(ShowReslt(upTime));
    }

    /// <summary>
    /// 将人物摆正后 围绕中心物体旋转
    /// </summary>
    /// <returns></returns>
    IEnumerator RotatePalyer()
    {
        while (true)
        {
            // Spins around centerOfBody about Z at 100 degrees per second with no exit of its own;
            // only stopping the coroutine, as StopAllCoroutines in Exit does, ends it.
            transform.RotateAround(playerContext.centerOfBody.position,new Vector3(0,0,1),100*Time.deltaTime);




            yield return null;
        }
    }

    IEnumerator ShowReslt(float time)
    {
        yield return new WaitForSeconds(time);
        // Undoes RestPlayer's swap: the body takes centerOfBody's parent back and centerOfBody
        // returns under the body.
        transform.parent = playerContext.centerOfBody.parent;
        playerContext.centerOfBody.parent = this.transform;
    }
    /// <summary>
    /// 开始浮悬动作
    /// </summary>
    void StartFloat()
    {
        testCollider.enabled = true;
        ToggleBool(StaticValue.ParameterName_All2Sea);
        myAnimator.Play(StaticValue.StateName_IdleInSea);
        // Uprightness at entry: dot of world up with the body's up, 1 upright and -1 upside down.
        entryV = Vector3.Dot(Vector3.up, transform.up);
        if (myBuoyancyForce != null)
        {
            myBuoyancyForce.enabled = true;
        }
        OnTurnUp = true;
    }

    void LateUpdate()
    {
        if (OnTurnUp && myBuoyancyForce != null)
        {
            testV = Vector3.Dot(Vector3.up, transform.up);

            // No blend below the z threshold or while no more upright than at entry; otherwise the
            // gain is scaled to the remaining way up, e.g. entryV -0.5 and testV 0.25 give 0.75 /
            // 1.5 = 0.5.
            if (testV < turnUpParameter.z||testV<=entryV)
            {
                turnUpBlend = 0;
            }
            else
            {
                turnUpBlend = (testV - entryV)/(1-entryV);
            }
            // Angular drag runs from X at turnUpBlend = 0 to Y at turnUpBlend = 1, damping wobble as
            // the body comes upright.
            myBuoyancyForce.AngularDragScalar = turnUpBlend * (turnUpParameter.y - turnUpParameter.x)+turnUpParameter.x;


            // Rising bodies get DragScalar 1; nothing here changes it while sinking.
            if (myRigidbody.velocity.y > 0)
            {
                myBuoyancyForce.DragScalar = 1;
            }
        }
    }
}
