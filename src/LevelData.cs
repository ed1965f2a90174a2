/*
 * Builds the level list from the LevelData XML resource the first time levelDatas is read.
 * ActiveLevelCount sets how many Data nodes are parsed; each node's children become targets, a
 * mode and positions. Each level's state comes from PlayerPrefs, and ReCheck then unlocks the
 * level after any passed one. Later, ChangeData raises a level's state, saves it, unlocks the next
 * level and records the changed indexes, while the getters read the level picked through
 * chooseLevel.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml;

/// <summary>
/// 关卡数据类型
/// </summary>
public class LevelDataType
{
    public int levelIndex; //当前关卡
    public List<TargetData> targetDatas; //目标数据集合
    public List<int> posData; //敌人位置集合
    public LevelState state;
    public LevelMode mode;

    /// <summary>
    /// Only the first target decides completion, so the level needs at least one target.
    /// </summary>
    public bool GetFinishCount()
    {
        return targetDatas[0].finishCount >= targetDatas[0].targetCount;
    }
}

public class TargetData
{
    public int type;
    public float targetCount;
    public float finishCount;
}

public class LevelData : BaseMonoBehaviorSingleton<LevelData>
{

    List<LevelDataType> _levelDatas;

    public List<int> ChangeDataIndexs = new List<int>();
    /// <summary>
    /// 创建这个List<LevelData>的意思是，我们记录了玩家所解锁的关卡，更方便地调用它。
    /// </summary>
    public List<LevelDataType> levelDatas
    {
        get
        {
            // The first read parses the XML; later reads return the cached list.
            if (_levelDatas == null)
                CheckLevelData();
            return _levelDatas;
        }
    }

    int _chooseLevel = 0; //选择界面上所选择的关卡

    public int activeLevelCount; //活跃关卡数当活跃关卡数大于0的时候
    public List<TargetData> currentTargetStruct; 
    public int chooseLevel
    {
        get
        {
            return _chooseLevel;
        }
        set 
        { 
            _chooseLevel = value;
        }
    }

    /// <summary>
    ///核查Leveldata是否是有效的
    /// </summary>
    /// <returns></returns>
    void CheckLevelData()
    {
        TextAsset levelTextDada = (TextAsset)Resources.Load("LevelData"); //读取本机上的levelData.xml文件。
        XmlDocument xmlDocument = new XmlDocument(); //创建一个类的实例。
        xmlDocument.XmlResolver = null;
        xmlDocument.LoadXml(levelTextDada.text); //装载xml。

        XmlElement root = xmlDocument.DocumentElement; //根节点
        XmlNode activeLevelCountNode = root.SelectSingleNode("ActiveLevelCount"); // 依靠ActiveLevelCount获取xml中的值。
        // int.Parse throws if the ActiveLevelCount text is empty or not a number.
        activeLevelCount = int.Parse(activeLevelCountNode.InnerText);

        XmlNodeList levelDataNodeLists = root.SelectNodes("Data"); //获取数据

        // Reads only the first activeLevelCount Data nodes, so the XML must hold at least that
        // many.
        for (int i = 0; i < activeLevelCount; i++) // 对关卡数据进行检查，并储存下来。
        {
            CheckOneNode(levelDataNodeLists[i], i);
        }
        ReCheck();

    }

    void ReCheck()
    {
        // A single forward pass: a passed level unlocks the next one, but that level is only
        // UnLock, not above it, so the unlocking never cascades further.
        for (int i = 0; i < levelDatas.Count - 1; i++)
        {
            //若当前关卡是成功的，并且下一关卡是未开启的
            if (
                levelDatas[i].state > LevelState.UnLock //当前关卡已通过
                &&
                levelDatas[i + 1].state == LevelState.Lock //并且下一关卡依然上锁。
                )
            {
                //解锁下一关卡。
                PlayerPrefs.SetInt(StaticValue.LevelState + (i + 1), (int)LevelState.UnLock);//玩家所保存的数据上锁这个数据。
                levelDatas[i + 1].state = LevelState.UnLock;
            }
        }
    }

    private void CheckOneNode(XmlNode node, int levelIndex)
    {
        if (_levelDatas == null)
            _levelDatas = new List<LevelDataType>();

        LevelDataType level;

        ReadOneTargetData(out level, node.ChildNodes);
        level.levelIndex = levelIndex;
        //读取存档，判断当前关卡是锁定的还是开的
        level.state = (LevelState)Mathf.Min((int)LevelState.FullStar,PlayerPrefs.GetInt(StaticValue.LevelState + levelIndex, 0));
        // The first level is always playable, even with no saved progress.
        if (levelIndex == 0 && level.state == LevelState.Lock) //如果是玩家的第一个关卡，那么读取为解锁
            level.state = LevelState.UnLock;

        _levelDatas.Add(level);
    }

    /// <summary>
    /// 读取一个目标数据
    /// </summary>
    /// <param name="data">Data.</param>
    /// <param name="xmlDataName">Xml data name.</param>
    /// <param name="node">Node.</param>
    private void ReadOneTargetData(out float data, string xmlDataName, XmlNode node)
    {
        // A missing element and text that float.Parse rejects both yield 0.
        if (node.SelectSingleNode(xmlDataName) == null)
        {
            data = 0;

        }
        else
        {
            try
            {
                data = float.Parse(node.SelectSingleNode(xmlDataName).InnerText);
            }
            catch
            {
                data = 0;
            }
        }
    }
    //读取目标数据
    private void ReadOneTargetData(out List<TargetData> targetDatas, XmlNodeList nodeList)
    {
        targetDatas = new List<TargetData>();

        TargetData data;
        float dataValue = 0;
        // Starts at index 1, skipping the first child, and keeps only positive values as targets.
        for (int index = 1; index < nodeList.Count; index++)
        {
            if (nodeList.Item(index).InnerText != string.Empty)
            {
                dataValue = float.Parse(nodeList.Item(index).InnerText);
                if (dataValue > 0)
                {
                    data = new TargetData();
                    data.type = GetTypeIndex(nodeList.Item(index).Name);
                    data.targetCount = dataValue;
                    data.finishCount = 0;
                    targetDatas.Add(data);
                }

            }
        }
    }

    private void ReadOneTargetData(out LevelDataType leveData, XmlNodeList nodeList)
    {
        leveData = new LevelDataType();
        leveData.targetDatas = new List<TargetData>();
        leveData.posData = new List<int>();
        leveData.mode = LevelMode.normal;

        int type = 0;

        for (int i = 0; i < nodeList.Count; i++)
        {
            // Type 0 means the name is not a target name or is LevelIndex, which sits at index 0.
            type = GetTypeIndex(nodeList[i].Name);
            if (type == 0)
            {
                if (nodeList[i].Name == "Mode")
                {
                    // Any Mode element switches the level to gold mode, whatever its text.
                    leveData.mode = LevelMode.gold;
                }
                else if (nodeList[i].Name == "Pos")
                {
                    // int.Parse here and float.Parse below throw on malformed text, which aborts
                    // loading.
                    leveData.posData.Add(int.Parse(nodeList[i].InnerText));
                }
            }
            else if (nodeList.Item(i).InnerText != string.Empty)
            {
                TargetData data = new TargetData();
                data.type = type;
                data.targetCount = float.Parse(nodeList.Item(i).InnerText);
                data.finishCount = 0;
                leveData.targetDatas.Add(data);
            }
        }
    }

    public static string[] dataNames = new string[]
    {
        "LevelIndex",
        "Jumps",
        "TotalFilips",
        "Touch",
        "OneJumpFlip",
        "PerfectJump",
        "Coins",
        "TotalScore"
    };

    /// <summary>
    /// Linear lookup of an element name in dataNames: "Coins" returns 6, and unknown names return
    /// 0.
    /// </summary>
    private int GetTypeIndex(string name)
    {
        for (int i = 0; i < dataNames.Length; i++)
        {
            if (dataNames[i] == name)
            {
                return i;
            }
        }
        return 0;
    }

    private LevelMode GetLevelMode(XmlNode node)
    {
        try
        {
            // Here gold mode needs the Mode text to be exactly "1".
            if (node.SelectSingleNode("Mode") != null && node.SelectSingleNode("Mode").InnerText == "1")
                return LevelMode.gold;
        }
        catch
        {
            Debug.Log("输出出错");
        }
        return LevelMode.normal;
    }

    public void ChangeData(int index, int newState)
    {
        // Indexes outside the list are ignored.
        if (index < 0 || index > levelDatas.Count - 1)
        {
            return;
        }
        else
        {
            LevelDataType data = levelDatas[index];
            // State only rises: a lower or equal newState leaves the level and the save untouched.
            if (newState > (int)data.state)
            {
                data.state = (LevelState)newState;
                levelDatas[index] = data;
                PlayerPrefs.SetInt(StaticValue.LevelState + index, newState);
                // Each changed index is recorded once, without duplicates.
                if (!ChangeDataIndexs.Contains(index))
                {
                    ChangeDataIndexs.Add(index);
                }
            }

            if (index == levelDatas.Count - 1)
            {
                return;
            }
            // Nothing is unlocked past the last level or at index activeLevelCount.
            if (index == activeLevelCount)
            {
                return;
            }
            data = levelDatas[index + 1];
            // This runs even when newState did not raise the level: passing level 2 while level 3
            // is locked sets level 3 to UnLock, in memory and in PlayerPrefs.
            if (data.state == LevelState.Lock)
            {
                data.state = LevelState.UnLock;
                levelDatas[index + 1] = data;
                PlayerPrefs.SetInt(StaticValue.LevelState + (index + 1), (int)LevelState.UnLock);
                if (!ChangeDataIndexs.Contains(index + 1))
                {
                    ChangeDataIndexs.Add(index + 1);
                }
            }
            return;
        }
    }

    public bool GetLockStateByIndex(int id)
    {
        // Returns true when the level is playable; ids at or beyond activeLevelCount always give
        // false.
        if (id >= activeLevelCount)
            return false;
        return levelDatas[id].state != LevelState.Lock;
    }

    public LevelDataType getLevelTarget()
    {
        return levelDatas[chooseLevel];
    }

    public List<TargetData> getLevelTargetData()
    {
        // Stores and returns the level's own list rather than a copy, so finishCount changes made
        // through it update the level data.
        currentTargetStruct = levelDatas[chooseLevel].targetDatas;
        return currentTargetStruct;
    }

    public LevelMode GetChooseLevelMode()
    {
        return levelDatas[chooseLevel].mode;
    }
}
