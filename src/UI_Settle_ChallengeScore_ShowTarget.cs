/*
 * When enabled, fills the three target rows of the challenge result and then records the level's
 * result. For each row it picks Chinese or English text, font and positions. It also sets a
 * finished or unfinished star and counts finished targets in k. k+1 is then passed to
 * LevelData.ChangeData for the chosen level.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


/// <summary>
/// This script is for the showtarget in challengescoreresult
/// </summary>
public class UI_Settle_ChallengeScore_ShowTarget : MonoBehaviour
{

    public List<Text> targetText;
    public Sprite finishStar;
    public Sprite unFinishStar;
    public float starPosX_E;
    public float starPosX_C;
    public float Pos_E;
    public float Pos_C;
    public List<Image> starUI;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnEnable()
    {
        ShowTargetFinish(LevelData.instance.currentTargetStruct);
    }

    public void ShowTargetFinish(List<TargetData> targetStruct)
    {

        int k = 0;

        // Exactly three rows are read, so targetStruct, targetText and starUI each need at least
        // three entries.
        for (int i = 0; i < 3; i++)
        {

            if (MonoBehaviorSingletonCarrier.instance.ChineseMode)
            {
                targetText[i].text = UI_Target.TargetDataTxts_C[targetStruct[i].type];
                // In gold mode, target type 6 gets its own label instead of the table text.
                if (LevelData.instance.levelDatas[LevelData.instance.chooseLevel].mode == LevelMode.gold && targetStruct[i].type == 6)
                {
                    targetText[i].text = "海星";
                }
                targetText[i].font = UIManager.instance.fontC;
                starUI[i].rectTransform.anchoredPosition = new Vector2(starPosX_C, 0);
                targetText[i].rectTransform.anchoredPosition = new Vector2(Pos_C, targetText[i].rectTransform.anchoredPosition.y);
            }
            else
            {
                targetText[i].text = UI_Target.TargetDataTxts[targetStruct[i].type];
                if (LevelData.instance.levelDatas[LevelData.instance.chooseLevel].mode == LevelMode.gold && targetStruct[i].type == 6)
                {
                    targetText[i].text = "Starfish";
                }
                targetText[i].font = UIManager.instance.fontE;
                starUI[i].rectTransform.anchoredPosition = new Vector2(starPosX_E, 0);
                targetText[i].rectTransform.anchoredPosition = new Vector2(Pos_E, targetText[i].rectTransform.anchoredPosition.y);
            }

            // A target counts as finished once finishCount reaches targetCount; for example, 5 of
            // 5 finishes it.
            if (targetStruct[i].finishCount >= targetStruct[i].targetCount)
            {
                starUI[i].sprite = finishStar;
                k++;
            }
            else
            {
                starUI[i].sprite = unFinishStar;
            }

        }
        // When getLevelTarget reports gold mode, k+1 is always recorded. Otherwise it is recorded
        // only if the first target is finished. So two finished targets record 3, and an
        // unfinished first target in other modes records nothing.
        if (LevelData.instance.getLevelTarget().mode == LevelMode.gold)
        {
            LevelData.instance.ChangeData(LevelData.instance.chooseLevel, k + 1);
        }
        else if (targetStruct[0].finishCount >= targetStruct[0].targetCount)
        {
            LevelData.instance.ChangeData(LevelData.instance.chooseLevel, k + 1);
        }

    }
}
