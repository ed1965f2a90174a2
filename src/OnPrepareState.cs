/*
 * Sets the player up for the next jump on entering the state. It cancels any armed judging and
 * places and turns the player at the spot given by GameControll.posIndex, facing the trick's front
 * or back direction. It then pins both feet with IK, resets the puppet and rigidbody and prepares
 * water collision. The camera is handed the player, and once it reports its move over, the state
 * changes to OnGroundState. After the idle animation is played, the next LateUpdate snaps every
 * muscle joint to its target once.
 */
using UnityEngine;
using RootMotion.FinalIK;

public class OnPrepareState : BasePlayerState
{
    public bool moveForward;
    public FullBodyBipedIK bipedIk;
    public Transform jumpDirection;
    public Transform jumpDirectionBottom;
    public RootMotion.Dynamics.PuppetMaster puppetMaster;

    public Vector3 posOffest; //调试测试，仅作输出

    private bool flag_RestAct = true;
    
    void Start()
    {
    }

    public override void Enter()
    {
        base.Enter();

        PrePare();
        GameControll.instance.Game2UI_PrepareJump();
    }

    public override void Exit()
    {
        base.Exit();
    }

    private void PrePare()
    {
        JumpJudger.instance.JudgerCheck();

        // True faces 90 degrees on y with no tilt; false faces 270 with the jump direction tilted
        // 30 degrees on z.
        moveForward = playerContext.trickData.frontOrBack;
        ActSet();

        PosManager posManager = PosManager.instance;

        bipedIk.solver.leftFootEffector.target = posManager.getLFoot(moveForward, GameControll.instance.posIndex);
        bipedIk.solver.leftFootEffector.positionWeight = 1;
        bipedIk.solver.leftFootEffector.rotationWeight = 1;
        bipedIk.solver.rightFootEffector.target = posManager.getRFoot(moveForward, GameControll.instance.posIndex);
        bipedIk.solver.rightFootEffector.positionWeight = 1;
        bipedIk.solver.rightFootEffector.rotationWeight = 1;
        //设置了朝向,为正角度
        if (moveForward == false)
        {
            jumpDirection.transform.parent.localRotation = Quaternion.Euler(new Vector3(0, 0, 30));
            transform.rotation = Quaternion.Euler(new Vector3(0F,270F,0F));
        }
        else
        {
            jumpDirection.transform.parent.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
            transform.rotation = Quaternion.Euler(new Vector3(0F, 90F, 0F));
        }
        transform.position = posManager.getPos(moveForward,GameControll.instance.posIndex);
        // A JumpPosData on the spot adds its per-direction offset to those base angles; for a back
        // jump with jumpDir_Back 10 the tilt becomes 40.
        if (PosManager.instance.transform.GetChild(GameControll.instance.posIndex).GetComponent<JumpPosData>())
        {
            if (moveForward == false)
            {
                jumpDirection.transform.parent.localRotation = Quaternion.Euler(new Vector3(0, 0, 30 + PosManager.instance.transform.GetChild(GameControll.instance.posIndex).GetComponent<JumpPosData>().jumpDir_Back));
            }
            else
            {
                jumpDirection.transform.parent.localRotation = Quaternion.Euler(new Vector3(0, 0, PosManager.instance.transform.GetChild(GameControll.instance.posIndex).GetComponent<JumpPosData>().jumpDir_Front));
            }
        }
        jumpDirection.gameObject.SetActive(false);
        puppetMaster.Resurrect();
        puppetMaster.mode = RootMotion.Dynamics.PuppetMaster.Mode.Kinematic; //不受物理引擎影响的可控Kinematic
        puppetMaster.pinWeight = 1f;
        puppetMaster.muscleWeight = 1f;
        for (int i = 0; i < puppetMaster.muscles.Length; i++)
        {
            // Raises each muscle's pin weight to at least the trick's TightenMin and never lowers
            // it: 0.2 with TightenMin 0.5 becomes 0.5.
            puppetMaster.muscles[i].props.pinWeight = Mathf.Max(puppetMaster.muscles[i].props.pinWeight,TrickManger.instance.GetTrickData().TightenMin ) ;

        }

        myRigidbody.velocity = Vector3.zero;
        myRigidbody.angularVelocity = Vector3.zero;
        // Held in place without gravity until JumpToSky turns gravity back on.
        myRigidbody.useGravity = false;
        playerContext.hitAble = false; //Player不认为自己会发生碰撞

        WaterCollision.instance.Prepare();

        PrePareCamera();

    }

    void PrePareCamera()
    {
        CameraFollow.instance.target = this.transform;
        CameraFollow.instance.CameraMoveOver += OnCameraMoveOver;
        CameraFollow.instance.PrePareOneJump(GameControll.instance.posIndex);
    }

    void OnCameraMoveOver()
    {
        // Unsubscribes itself so the handler runs once per preparation and does not stack over
        // repeated entries.
        CameraFollow.instance.CameraMoveOver -= OnCameraMoveOver;
        playerContext.changState<OnGroundState>();
    }

    void ActSet()
    {
        myAnimator.Play(StaticValue.StateName_Idle, 0);
        // Marks the muscles for one reset in the next LateUpdate.
        flag_RestAct = false;
    }

    void LateUpdate()
    {
        // LateUpdate runs after the frame's animation, so the joints move to the freshly posed
        // targets.
        if (!flag_RestAct)
        {
            flag_RestAct = true;
            for (int i = 0; i < puppetMaster.muscles.Length; i++)
            {
                resetMuscle(puppetMaster.muscles[i]);
            }

        }
    }
    private void resetMuscle(RootMotion.Dynamics.Muscle muscle)
    {
        //重置肌肉动画
        muscle.joint.gameObject.transform.position = muscle.target.position;
    }


}
