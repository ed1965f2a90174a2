/// <summary>
/// 跳水结果: the int is the result sprite index and the grade; 6 and above is a success, and
/// every failure is at or below Boom.
/// </summary>
public enum JumpResult
{
    F_GotHit = 0,
    F_DidNotTuck = 1,
    F_StillTucking = 2,
    F_OutRange = 3,
    F_Back = 4,
    F_Belly = 5,
    Boom = F_Belly,
    S_Ok = 6,
    F_Right = 7,
    P_Right = 8,
    S_Right = 9,
    Perfect = 10
}
