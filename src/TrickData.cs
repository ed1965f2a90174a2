using UnityEngine;
/// <summary>
/// 动作之间的差异数据
/// </summary>
public class TrickData : MonoBehaviour
{
    public string TrickName;
    /// <summary>
    /// 判断动作是前空翻还是后空翻
    /// </summary>
    public bool frontOrBack;
    /// <summary>
    /// 差异动画位置
    /// </summary>
    public int squatIndex;
    /// <summary>
    /// 动画差异
    /// </summary>
    public int jumpIndex;
    /// <summary>
    /// 起跳以后动画开始运行差异，最好不要与squatAct重复，若要重复，则需要更改脚本
    /// </summary>
    public float jumpTime;
    /// <summary>
    /// 缩紧动画的索引值
    /// </summary>
    public int tuckIndex;
    /// <summary>
    /// 取消缩紧动画的时间线
    /// </summary>
    [HideInInspector]
    public float tuckJudgeTime;

    /// <summary>
    /// 判断是否在动作的前半段能做到缩紧，后半段不能，默认是false
    /// </summary>
    public bool TuckDistance_Back = false;
    /// <summary>
    /// 缩紧时的向下速度倍率
    /// </summary>
    public float TightenMin;
    /// <summary>
    /// 得分系数
    /// </summary>
    public int goldP = 15;
    /// <summary>
    /// 转速系数 - 增加
    /// </summary>
    public float rotateEffect = 1.5f;
    /// <summary>
    /// 松手前的最大转速
    /// </summary>
    public float actMaxAngularVelocity = 7;
    /// <summary>
    /// 缩紧作用效果 - 增加
    /// </summary>
    public float TightenEffect = 2;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

}
