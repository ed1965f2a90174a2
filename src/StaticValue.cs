/*
 * Central string names shared across the game: names passed to the Animator for parameters and
 * states, and PlayerPrefs keys such as the chosen player, action and first-play flag. Fields are
 * static and writable, not const, so code can reassign them at runtime. Several keys carry a
 * prefix different from their field name, such as GameSelect_ fields holding GameChoose_ values;
 * what is stored is the string value.
 */
using UnityEngine;
/// <summary>
/// 静态的值
/// </summary>
public class StaticValue
{
    #region AnimatorParameterName

    /// <summary>
    /// Each value must equal the parameter or state name in the Animator controller, or the lookup
    /// finds nothing.
    /// </summary>
    public static string ParameterName_Idle2Squat = "Idle2Squat";
    public static string ParameterName_Squat2Jump = "Squat2Jump";

    /// <summary>
    /// Set to 1 on press, -1 on release and 0 at either end of the Tuck clip by the airborne state.
    /// </summary>
    public static string ParameterName_PickUpSpeed = "PickUpSpeed";
    public static string ParameterName_All2PickUP = "All2PickUP";
    public static string ParameterName_PickUp2PickOff = "PickUp2PickOff";

    public static string ParameterName_SquatAct = "SquatAct";
    public static string ParameterName_JumpAct = "JumpAct";
    public static string ParameterName_TuckAct = "TuckAct";
    public static string ParameterName_All2Sea = "All2Sea";
    #endregion


    #region AnimatorState
    /// <summary>
    /// 默认 0层动画状态
    /// </summary>
    public static string StateName_Idle = "Idle";
    /// <summary>
    /// 默认状况下的蹲下动画
    /// </summary>
    public static string StateName_Squat = "Squat";

    public static string StateName_Rock = "Rock";


    /// <summary>
    /// 默认状况下的跳跃动画
    /// </summary>
    public static string StateName_Jump = "Jump";

    /// <summary>
    /// 空中的状态
    /// </summary>
    public static string StateName_IdleOnSky = "IdleOnSky";

    /// <summary>
    /// 空中的几个关键动画
    /// </summary>
    public static string StateNmae_PickeUp = "PickeUp";
    public static string StateName_JumpWithIk = "JumpWithIk";

    /// <summary>
    /// 水中的状态
    /// </summary>
    public static string StateName_IdleInSea = "IdleInSea";
    #endregion

    public static string ChallengeMove = "ChallengeMove";

    /// <summary>
    /// 玩家ID
    /// </summary>
    public static string GameChoose_PlayerID = "GameChoose_PlayerID";
    /// <summary>
    /// 动作ID
    /// </summary>
    public static string GameChoose_ActID = "GameChoose_ActID";
    /// <summary>
    /// 场景ID
    /// </summary>
    public static string GameChoose_GroundID = "GameChoose_GroundID";

    public static string GameShop = "GameShop";

    /// <summary>
    /// Field and key names differ here; anything reading the saved value elsewhere must use this
    /// string.
    /// </summary>
    public static string GameSelect_HighLihgt = "GameChoose_HighLihgt";
    public static string GameSelect_JumpResult = "GameChoose_ShowJumpResult";

    public static string GameSelect_Music = "GameChoose_Music";
    public static string GameSelect_SoundFx = "GameChoose_SoundFx";
    public static string GameSelect_Announcer = "GameChoose_Announcer";

    public static string GameSelect_Continue = "GameChoose_Continue";

    /// <summary>
    /// UI_Help.Check reads this with default 1 and then stores -1, so help starts by itself only on
    /// the first run.
    /// </summary>
    public static string GameData_FirstPlay = "GameChoose_FirstPlay";
    public static string GameData_SpinTimes = "GameData_SpinTimes";


    public static string BestScore_JumpTimes = "BestScore_JumpTimes";
    public static string BestScore_TotalFlips = "BestScore_TotalFlips";
    public static string Gold = "Gold";

    public static string LevelState = "LevelState";

}
