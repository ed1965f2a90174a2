/*
 * Shows one level target as a label and a star. GetTarget loads the target and its label text, and
 * AddListener subscribes to the JumpJudger event that matches the target type. Each event updates
 * finishCount, redraws the count and swaps the star once the target count is reached.
 */
using UnityEngine;
using UnityEngine.UI;
public class UI_Target : MonoBehaviour {

	public Image star;
	public Text targetText;

	string targetString;
	Sprite _finishSprite;
	Sprite _unFinishSprite;
	int targetIndex;

	public TargetData target;

	bool didAdd;
	
	/// <summary>
	/// Indexed by target.type. Entry 0 has no event in AddListener, while types 1 to 6 do.
	/// </summary>
	public static string[] TargetDataTxts = new string[]
	{
		"LevelIndex",
		"Success Jumps",
		"Total Flips",
		"Touch Buoys",
		"Rotate Circles One Jump",
		"Achieve Perfects",
		"Collect Coins"
	};

	public static string[] TargetDataTxts_C = new string[]
	{
		"LevelIndex",
		"成功跳水次数",
		"旋转圈数",
		"悬浮物",
		"单次圈数",
		"入水评分",
		"金币"
	};

	/// <summary>
	/// This overload sets no sprites and subscribes to no event; it also hands a type 3 target to
	/// GameControll.
	/// </summary>
	public void GetTarget(TargetData targetMsg)
	{
		target = targetMsg;
		targetString = TargetDataTxts[target.type];
		if(MonoBehaviorSingletonCarrier.instance.ChineseMode)
		{
			targetString = TargetDataTxts_C[target.type];
		}
		
			
		if(target.type == 3)
		{
			GameControll.instance.touchData = target;
		}
	}

	public void GetTarget(TargetData targetMsg,Sprite finishSprite,Sprite unFinishSprite)
	{
		// The old listener is removed before target is replaced, because ReMoveListener picks the
		// event from target.type.
		if(didAdd)
		{
			ReMoveListener();
		}
		target = targetMsg;
		// Progress restarts at zero on every call.
		target.finishCount=0;
        targetString = "<size=30>" + TargetDataTxts[target.type]+ "</size>";
		Debug.Log(LevelData.instance.levelDatas[LevelData.instance.chooseLevel].mode);
		Debug.Log(target.type);

		if(MonoBehaviorSingletonCarrier.instance.ChineseMode)
		{
			targetString = TargetDataTxts_C[target.type];
		}
		else
		{
			UIManager.instance.ChangeFont(targetText,0);
		} 
		// In gold levels, the coin target is relabelled as starfish.
		if(LevelData.instance.levelDatas[LevelData.instance.chooseLevel].mode == LevelMode.gold && target.type == 6)
		{
			targetString = "<size=30>Starfish</size>";
			if(MonoBehaviorSingletonCarrier.instance.ChineseMode)
			{
				targetString = "海星";
			}

		}
		_finishSprite = finishSprite;
		_unFinishSprite = unFinishSprite;
		ShowNum();
		ShowStar();
		AddListener();
	}

	#region 事件绑定
	void OnEnable()
	{
		
	}

	void OnDisable()
	{
		
	}
	public void AddListener()
	{
		if(!didAdd)
		{
			didAdd = true;
			Debug.Log("添加");
			switch (target.type) 
			{
				case 1:
				JumpJudger.instance.Judger_ChallengeMode_Jumps += GetEvent;
					break;
				case 2:
				JumpJudger.instance.Judger_ChallengeMode_TotalFilps += GetEvent;
					break;
				case 3:
				JumpJudger.instance.Judger_ChallengeMode_TouchIterm += GetEvent;
					break;
				case 4:
				JumpJudger.instance.Judger_ChallengeMode_BestJumpFlip += GetEvntAdnCal;
					break;
				case 5:
				JumpJudger.instance.Judger_ChallengeMode_PerfectJumps += GetEvntAdnCal;
					break;
				case 6:
				JumpJudger.instance.Judger_ChallengeMode_Coins += GetEvent;
				break;
			}
		}
		else
		{
			// When already subscribed, it unsubscribes and subscribes again, so repeated calls
			// leave one subscription.
			ReMoveListener();
			AddListener();
		}
	}

	public void ReMoveListener()
	{
		if(didAdd)
		{
			Debug.Log("消除");
			didAdd = false;
			switch (target.type) 
			{
				case 1:
				JumpJudger.instance.Judger_ChallengeMode_Jumps -= GetEvent;
				break;
				
				case 2:
				JumpJudger.instance.Judger_ChallengeMode_TotalFilps -= GetEvent;
				break;
				
				case 3:
				JumpJudger.instance.Judger_ChallengeMode_TouchIterm -= GetEvent;
				break;


				
				case 4:
				JumpJudger.instance.Judger_ChallengeMode_BestJumpFlip -= GetEvntAdnCal;
				break;
				
				case 5:
				JumpJudger.instance.Judger_ChallengeMode_PerfectJumps -= GetEvntAdnCal;
				break;
				
				case 6:
				JumpJudger.instance.Judger_ChallengeMode_Coins -= GetEvent;
				break;
			}
		}


	}

	public void GetEvent(float msg)
	{
		Debug.Log("改变值" + msg);
		// A negative value sets the absolute count instead of adding: -3 sets 3, while 2 adds 2.
		if(msg < 0)
		{
			target.finishCount = msg * -1;
		}
		else
		{
			target.finishCount += msg;	
		}
		ShowNum();
	}
	
	public void GetEvntAdnCal(float msg)
	{
		// Types 4 and 5 keep the best value reported, so 3 arriving after 5 leaves 5.
		target.finishCount = Mathf.Max(target.finishCount,msg);
		ShowNum();
	}
	#endregion

	void ShowNum()
	{
		// English labels carry a size tag, giving for example "<size=30>Total Flips</size>  4/10".
		targetText.text = targetString + "  " + target.finishCount + "/" + target.targetCount;
		ShowStar();
	}

	void ShowStar()
	{
		if(target.finishCount >= target.targetCount)
		{
			star.sprite = _finishSprite;
		} 
		else
		{
			star.sprite = _unFinishSprite;
		}
	}

	public bool CheckFinish()
	{
		// The target counts as met once finishCount reaches targetCount, the same test ShowStar
		// uses.
		if(target.finishCount >= target.targetCount)
			return true;

		return false;
	}

}
