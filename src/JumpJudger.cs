/*
 * Judges one jump at a time. JudgePerPare resets the per-jump state and JudgeStart arms judging.
 * While armed, Update records the first tuck press and sums rotation frame to frame, and
 * GotHitTrigger or JudgerTrigger ends the jump. JudgerTrigger picks a failure or a graded result
 * from the tuck input, the body's x position between the edge markers and its entry angle from
 * vertical. JudgeOver credits scoring results to GameControll, fires challenge events in that mode
 * and then raises Game2UI_JudgeOver_Event.
 */
using UnityEngine;

public class JumpJudger : BaseMonoBehaviorSceneSingleton<JumpJudger>
{
    public JumpResult jumpResult;
    /// <summary>
    /// Largest entry angle, in degrees from vertical, that still earns a grade; past it the result
    /// becomes a back or belly landing.
    /// </summary>
    public float success_ThresholdValue = 60f;
    /// <summary>
    /// Number of grade bands the threshold is split into; with 60 and 5, each band spans 12
    /// degrees.
    /// </summary>
    public float grads = 5f;

    /// <summary>
    /// True only between a successful JudgeStart and the end of the jump; the triggers and the
    /// per-frame tracking check it first.
    /// </summary>
    bool _isJudging;

    /// <summary>
    /// 该次跳跃，您获取的金币数量
    /// </summary>
    /// 
    public int GetCoinsByOneJump;
    public bool TouchIterm;
    public bool isJudging
    {
        get { return _isJudging; }
    }

    #region JudgePrivateValue
    bool _didTuck = false;
    GameObject player;
    public Transform judgePart;
    public float enterAngle = 0f;
    public int getCoin = 0;
    #endregion
    
    public float touchWaterTimeStamp = 0;

    #region OtherPublicValue
    [HideInInspector]
    public int grad = 0;
    [HideInInspector]
    public float flips = 0;
    #endregion
    /// <summary>
    /// Must run before JudgeStart for each jump: it finds the body part to measure, clears the
    /// tuck, flip and result state, and records the starting up vector that Cal_Flip measures from.
    /// </summary>
    public void JudgePerPare()
    {
        player = PlayerControll.instance.player;
        // If no JudgePart child exists, reading transform from the null result throws, and the
        // catch falls back to the BaseContext child.
        try
        {
            judgePart = player.GetComponentInChildren<JudgePart>().transform;
        }
        catch
        {
            judgePart = player.GetComponentInChildren<BaseContext>().transform;
        }

        _isJudging = false;
        _didTuck = false;
        jumpResult = JumpResult.S_Ok;
        _flip = 0f;
        _oUp =  player.transform.up;
        getCoin = 0;
        //Challenge
        if(GameControll.instance.gameMode == GameMode.Challenge)
        {
            GetCoinsByOneJump = 0;
            TouchIterm = false;
            // Clears the challenge counters so coins and item touches from the previous jump are
            // not counted again.
            EdgeControll.instance.GetComponentInChildren<CenterItermCollision>().didTouch = false;
            touchWaterTimeStamp = 0f;
        }
    }

    public void JudgeStart()
    {
        // Without a body part to measure, no check can run, so judging stays off and the triggers
        // return early.
        if (judgePart != null)
        {
            _isJudging = true;
        }
        else
        {
            _isJudging = false;
            Debug.Log("din`t find judgePart in target player,refuse to judge jump");
        }
    }

    public void JudgerCheck()
    {
        if (_isJudging)
        {
            _isJudging = false;
        }
    }

    private void JudgeOver()
    {
        _isJudging = false;
        // Relies on enum order: only results ordered after Boom are treated as scoring and
        // credited.
        if (jumpResult > JumpResult.Boom)
        {
            GameControll.instance.totalFlips += flips;
            GameControll.instance.UpdataEntryGold(grad);
            GameControll.instance.UpdataGetCoin(getCoin);
        }
        if (GameControll.instance.gameMode == GameMode.Challenge)
        {
            Challenge_Evnet_Trigger();
        }
        // A hit delays the UI notification by one second; Invoke finds the handler by its name
        // string, so renaming On_Game2UI_JudgeOver breaks this call.
        if (jumpResult == JumpResult.F_GotHit)
        {
            Invoke("On_Game2UI_JudgeOver", 1f);
        }
        else
        {
            On_Game2UI_JudgeOver();
        }
    }

    public event BaseDelegateEmpty Game2UI_JudgeOver_Event;
    void On_Game2UI_JudgeOver()
    {
        if (Game2UI_JudgeOver_Event != null && Game2UI_JudgeOver_Event.GetInvocationList().Length > 0)
        {
            Game2UI_JudgeOver_Event();
        }
    }

    public void GetResult()
    {
        Debug.Log(jumpResult);
    }

    #region TargetTriggerFunc
    public void GotHitTrigger()
    {
        Debug.Log("GotHitTrigger");
        if (!_isJudging)
        {
            return;
        }
        jumpResult = JumpResult.F_GotHit;
        JudgeOver();
    }

    /// <summary>
    /// Checks run in order: a missing tuck outranks still tucking, which outranks leaving the
    /// range, and only a jump passing all three has its posture judged.
    /// </summary>
    public void JudgerTrigger()
    {
        if (!_isJudging)
        {
            return;
        }

        // An exception while measuring is swallowed, leaving enterAngle at its previous value.
        try
        {
            Cal_Angle();
        }
        catch { }

        if (!_didTuck)
        {
            jumpResult = JumpResult.F_DidNotTuck;
        }
        else if (Judge_StillTucking())
        {
            jumpResult = JumpResult.F_StillTucking;
        }
        else if (!Judge_PlayerInRange())
        {
            jumpResult = JumpResult.F_OutRange;
        }
        else
        {
            Judge_PlayerPost();
        }

        JudgeOver();
    }

    bool Judge_PlayerInRange()
    {
        float p = judgePart.position.x;
        float right = EdgeControll.instance.rightEdge.position.x;
        float left = EdgeControll.instance.leftEdge.position.x;
        float max = Mathf.Max(left, right);
        float min = Mathf.Min(left, right);
        // Clamping p into [min, max] leaves it unchanged only when it lies between the edges,
        // inclusive, whichever edge has the larger x.
        return Mathf.Min(Mathf.Max(min, p), max) == p;
    }

    public bool Judge_StillTucking()
    {
        AnimatorStateInfo animatorInfo = player.GetComponentInChildren<BasePlayerContext>().myAnimator.GetCurrentAnimatorStateInfo(0);
        // Holding the button at entry counts as still tucking, as does a Tuck-tagged animation
        // whose normalized time is past the trick's jumpTime.
        if (Input.GetMouseButton(0))
        {
            return true;
        }
        else if 
            (
                animatorInfo.IsTag("Tuck") 
                && animatorInfo.normalizedTime > TrickManger.instance.GetTrickData().jumpTime
            )
        {
            return true;
        }
        return false;
    }

    void Judge_PlayerPost()
    {
        if (enterAngle > success_ThresholdValue)
        {
            Judge_FaceUpOrDown();
        }
        else
        {
            try
            {
                Judge_Performance(enterAngle);
            }
            catch
            {
                // If grading throws, grade 6 is stored and jumpResult keeps the value set earlier.
                grad = 6;
            }
        }
    }

    void Cal_Angle()
    {
        var angle = Vector3.Angle(Vector3.up, judgePart.up);
        Debug.Log("当前入水角度偏离竖直方向：" + angle);
        // Folds the 0-180 range so head-first and feet-first count alike: 150 becomes 30, so the
        // result runs 0 to 90.
        if (angle >= 90f)
        {
            angle = 180f - angle;
        }
        enterAngle = angle;
    }

    void Judge_FaceUpOrDown()
    {
        // When forward.y is exactly 0, neither branch runs and the result is left as it was.
        if (judgePart.forward.y > 0f)
        {
            jumpResult = JumpResult.F_Back;
        }
        else if (judgePart.forward.y < 0f)
        {
            jumpResult = JumpResult.F_Belly;
        }
    }

    void Judge_Performance(float angle)
    {
        // The 0.01 nudge pushes angles just under a band edge into the next band. With 60 and 5
        // bands, 25 gives floor(25.01/12)=2 and grade 8, 0 gives grade 10, and 59.99 gives grade
        // 5.
        angle += 0.01f;
        int a = Mathf.FloorToInt(angle / (success_ThresholdValue / grads));
        grad = 10 - a;
        // Rounds total rotation to whole half turns: 540 degrees gives 0.5*3=1.5 flips, and 700
        // gives 2.
        flips = 0.5f * Mathf.Round(_flip / 180f);
        // The grade number is cast straight to JumpResult, so the enum's values must line up with
        // grades.
        jumpResult = (JumpResult)grad;
    }

    float _flip = 0f;
    Vector3 _oUp;
    void Cal_Flip()
    {
        // Adds the angle turned since the previous frame, so _flip is the total rotation in
        // degrees, whatever the direction.
        _flip += Vector3.Angle(player.transform.up, _oUp);
        _oUp = player.transform.up;
    }
    #endregion

    void Update()
    {
        if (_isJudging && !_didTuck)
        {
            // Only the first press during a judged jump counts as a tuck.
            if (Input.GetMouseButtonDown(0))
            {
                _didTuck = true;
            }
        }
        if (_isJudging)
        {
            Cal_Flip();
        }
    }

    #region ChallengeMode_TriggerFunc
    public event BaseDelegateFloat Judger_ChallengeMode_Jumps;
    public event BaseDelegateFloat Judger_ChallengeMode_TotalFilps;
    public event BaseDelegateFloat Judger_ChallengeMode_TouchIterm;
    public event BaseDelegateFloat Judger_ChallengeMode_BestJumpFlip;
    public event BaseDelegateFloat Judger_ChallengeMode_PerfectJumps;
    public event BaseDelegateFloat Judger_ChallengeMode_Coins;

    void Challenge_Evnet_Trigger()
    {
        // Only scoring results report statistics; a jump that touched no item records its time in
        // touchWaterTimeStamp instead.
        if (jumpResult > JumpResult.Boom)
        {
            Judger_ChallengeMode_Jumps_Trigger();
            Judger_ChallengeMode_TotalFilps_Trigger(flips);
            Judger_ChallengeMode_BestJumpFlip_Trigger(flips);
            Judger_ChallengeMode_Coins_Trigger(GetCoinsByOneJump);
            if (TouchIterm)
                Judger_ChallengeMode_TouchIterm_Trigger();
            else
                touchWaterTimeStamp = Time.time;
            Judger_ChallengeMode_PerfectJumps_Trigger();
        }
    }

    public void Judger_ChallengeMode_Jumps_Trigger()
    {
        // Each raiser checks for subscribers first, since invoking a null event delegate throws.
        if (Judger_ChallengeMode_Jumps != null && Judger_ChallengeMode_Jumps.GetInvocationList().Length > 0)
        {
            Judger_ChallengeMode_Jumps(1f);
        } 
    }

    public void Judger_ChallengeMode_TotalFilps_Trigger(float totalFlips)
    {

        if (Judger_ChallengeMode_TotalFilps != null && Judger_ChallengeMode_TotalFilps.GetInvocationList().Length > 0)
        {
            Judger_ChallengeMode_TotalFilps(totalFlips);
        }
    }

    public void Judger_ChallengeMode_TouchIterm_Trigger()
    {
        // Repeats the scoring check so that outside callers cannot count an item touch on a failed
        // jump.
        if (jumpResult > JumpResult.Boom && Judger_ChallengeMode_TouchIterm != null && Judger_ChallengeMode_TouchIterm.GetInvocationList().Length > 0)
        {
            Judger_ChallengeMode_TouchIterm(1f);
        }
    }

    public void Judger_ChallengeMode_BestJumpFlip_Trigger(float flips)
    {

        if (Judger_ChallengeMode_BestJumpFlip != null && Judger_ChallengeMode_BestJumpFlip.GetInvocationList().Length > 0)
        {
            Judger_ChallengeMode_BestJumpFlip(flips);
        }
    }

    public void Judger_ChallengeMode_PerfectJumps_Trigger()
    {

        if (Judger_ChallengeMode_PerfectJumps != null && Judger_ChallengeMode_PerfectJumps.GetInvocationList().Length > 0)
        {
            Judger_ChallengeMode_PerfectJumps((int)jumpResult);
        }
    }

    public void Judger_ChallengeMode_Coins_Trigger(int coins)
    {
        if (Judger_ChallengeMode_Coins != null && Judger_ChallengeMode_Coins.GetInvocationList().Length > 0)
        {
            Judger_ChallengeMode_Coins(coins);
        }
    }
    #endregion
}
