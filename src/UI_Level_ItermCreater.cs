/*
 * Fills a grid with one button per level plus a trailing coming-soon button. The first Check
 * builds them from LevelData, reusing existing children and creating prefab copies as needed.
 * Later calls refresh only the levels LevelData lists as changed, reading their state from
 * PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
public class UI_Level_ItermCreater : MonoBehaviour {

	GridLayoutGroup _grouplayout;
	public GameObject itermPrefab;
	bool didCreat;

	[Header("coming soon 标志"),Space(10f)]
	public Sprite itermComingSoon;
	public Sprite itermComingSoon_C;

	public void Check()
	{
		if(!didCreat)
		{
			CreatIterms();
			didCreat = true;
		}
		
		else
		{
			System.Collections.Generic.List<int> indexs = LevelData.instance.ChangeDataIndexs;
			Debug.Log(indexs.Count);
			for(int i=0; i < indexs.Count;i++)
			{
				// Child order must match level index, since the changed index is used directly as
				// the child position.
				UI_LevelIterm iterm = transform.GetChild(indexs[i]).GetComponent<UI_LevelIterm>();
				iterm.state = (LevelState)PlayerPrefs.GetInt(StaticValue.LevelState+indexs[i]);
				Debug.Log(indexs[i] + "关卡数据发生了变化 该关卡数据为"+ iterm.state);
				iterm.CheckLevel();
			}
		}
	}


    void FitGridCount()
    {
        _grouplayout = GetComponent<GridLayoutGroup>();
        float w = (float)Screen.width / Screen.height;
        float scale = 640f / 750f;
        // fixScale turns the screen aspect into grid width units: 1080x1920 gives
        // 0.5625*1334*640/750, about 640. With a 160-unit cell plus spacing that makes 4 columns,
        // and the count never drops below 4.
        float fixScale = w * 1334 * scale;
        float cellx_space = _grouplayout.cellSize.x + _grouplayout.spacing.x;

        int count = Mathf.Max(4,Mathf.FloorToInt(fixScale / cellx_space));
        _grouplayout.constraintCount = count;
    }

    //创建关卡
    void CreatIterms()
    {
		// With 20 levels and 25 children, children 0-19 show levels, child 20 becomes coming soon,
		// and children 21-24 are hidden.
		if(transform.childCount > LevelData.instance.levelDatas.Count)
		{
			for(int i =0; i  <transform.childCount; i++)
			{
				GameObject obj = transform.GetChild(i).gameObject;
				UI_LevelIterm iterm = obj.GetComponent<UI_LevelIterm>();

				if(i < LevelData.instance.levelDatas.Count)
				{
					CheckOneLeveData(iterm,LevelData.instance.levelDatas[i]);
				}
				else if(i == LevelData.instance.levelDatas.Count)
				{
					CreatlastLevel(iterm);
				}
				else
				{
					HideObj(obj);
				}
			}
		}
		else
		{
			// The loop runs up to Count inclusive, so 20 levels with 10 children create 11 copies,
			// the last of which is the coming-soon button.
			for(int i =0; i  <= LevelData.instance.levelDatas.Count;i++)
			{

				GameObject obj;
				if(i < transform.childCount)
				{
					obj = transform.GetChild(i).gameObject;
				}
				else
				{
            		obj = Instantiate(itermPrefab);
            		obj.transform.SetParent(gameObject.transform);
            		obj.transform.localScale = Vector3.one;
				}

            	UI_LevelIterm iterm = obj.GetComponent<UI_LevelIterm>();

				if(i == LevelData.instance.levelDatas.Count)
				{
					CreatlastLevel(iterm);
				}
				else
				{
					CheckOneLeveData(iterm,LevelData.instance.levelDatas[i]);
				}
			}
		}
		FitGridCount();
    }

	void CheckOneLeveData(UI_LevelIterm iterm, LevelDataType levelData)
	{
		iterm.levelIndex = levelData.levelIndex;
		iterm.state = levelData.state;
		iterm.mode = levelData.mode;  
		          
		iterm.transform.localScale = Vector3.one;
		iterm.transform.localPosition = Vector3.zero;
		
		iterm.CheckLevel();		
	}

	void CreatlastLevel(UI_LevelIterm lastIterm)
	{
        // The coming-soon button is marked locked in normal mode with its number hidden, so
        // OnPointerClick ignores it.
        lastIterm.mode = LevelMode.normal;
        lastIterm.state = LevelState.Lock;
        lastIterm.GetComponentInChildren<Text>().enabled = false;
		lastIterm.GetComponent<Image>().sprite = itermComingSoon;
		if(MonoBehaviorSingletonCarrier.instance.ChineseMode)
		{	
			lastIterm.GetComponent<Image>().sprite = itermComingSoon_C;
		}
		lastIterm.transform.localScale = Vector3.one;
		lastIterm.transform.localPosition = Vector3.zero;
	}

    void HideObj(GameObject obj)
    {
        obj.SetActive(false);
    }

    void CleanChild()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            GameObject.DestroyObject(transform.GetChild(i).gameObject);
        }
    }
}
