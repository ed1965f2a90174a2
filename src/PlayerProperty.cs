using UnityEngine;

public class PlayerProperty : MonoBehaviour
{
    public int playerId;

    /// <summary>
    /// 跳跃力技能-加
    /// </summary>
    [Range(1, 20)]
    public float jumpSkill;

    /// <summary>
    /// 起跳时身体的水平速度
    /// </summary>
    [Range(10, 80)]
    public float rotateSkill;

    /// <summary>
    /// 水平旋转技能，当水平旋转力小于某个值时，对人物施加一个旋转力；
    /// </summary>
    [Range(1, 10)]
    public float rotateUpSkill;
}
