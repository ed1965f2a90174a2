/*
 * Lays out coins for each jump in a scene-bound singleton. In challenge gold levels it shows
 * prebuilt coin layouts; otherwise it reuses pooled coins, placing each along a curve from the
 * player past a corner to the centre with random jitter. Each path hides the other's coins first,
 * and `HideAll` hides both.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class CoinControll : BaseMonoBehaviorSceneSingleton<CoinControll>
{
    public GameObject coinPrefab;
    /// <summary>
    /// Grows but never shrinks; coins are deactivated rather than destroyed.
    /// </summary>
    public List<GameObject> coinPool;//循环使用。
    public List<GameObject> usedCoin;
    /// <summary>
    /// Number of coins to place in the current layout.
    /// </summary>
    int coinCount = 0;
    public List<GameObject> coinPlans;
    /// <summary>
    /// True while the prebuilt layouts are active; lets `HideCoinPlane` skip work when they are
    /// already hidden.
    /// </summary>
    public bool didCreatCoinPlane;
    void Start()
    {

    }

    public void CreatCoin()
    {

        // Gold challenge levels use the fixed layouts; other jumps place one more coin than
        // `posIndex`.
        if (GameControll.instance.gameMode == GameMode.Challenge
            && LevelData.instance.GetChooseLevelMode() == LevelMode.gold)
        {
            HideCoins();
            CreatCoinPlane();
        }
        else
        {
            coinCount = GameControll.instance.posIndex + 1;
            CreatCoinGameObj();
        }
    }
    public void CreatCoinWithCount(int count)
    {
        coinCount = count;
        CreatCoinGameObj();
    }
    void CreatCoinGameObj()
    {
        // Clears any fixed layout so both coin sets are never visible together.
        HideCoinPlane();

        if (coinPool == null)
        {
            coinPool = new List<GameObject>();
        }

        // Instantiates only the shortfall; extra pooled coins stay inactive.
        while (coinPool.Count < coinCount)
        {
            GameObject c = Instantiate(coinPrefab, coinPrefab.transform.position, coinPrefab.transform.rotation);
            coinPool.Add(c);
            c.SetActive(false);
            c.transform.parent = this.transform;
        }
        GameObject cc;
        //碰撞回收
        for (int i = 0; i < coinPool.Count; i++)
        {
            // Every pooled coin is deactivated first, so coins beyond `coinCount` from a larger
            // earlier layout disappear.
            cc = coinPool[i];
            cc.SetActive(false);
        }
        //创造
        for (int i = 0; i < coinCount; i++)
        {
            // Spreads coins at the centres of equal segments: with 3 coins the values are 1/6, 3/6
            // and 5/6.
            float scale = (i * 2 + 1.0f) / (coinCount * 2);
            cc = coinPool[i];
            cc.transform.position = CreatCoinPos(scale);
            // Jitter adds 0–3 units in x and −1 to 0.5 units in y.
            float randomXoffest = Random.Range(0f, 1f) * 3 + 0;
            float randomYoffest = Random.Range(-1.0f, 0.5f);
            cc.transform.position += new Vector3(randomXoffest, randomYoffest, 0);
            // Z is forced to the controller's own z so all coins share one plane.
            cc.transform.position = new Vector3(cc.transform.position.x, cc.transform.position.y, transform.position.z);
            cc.SetActive(true);
            // Re-bases the bobbing on the jittered height.
            cc.GetComponent<CoinCollision>().ReStartFloat();

        }
    }
    void HideCoins()
    {
        if (coinPool != null)
        {
            for (int i = 0; i < coinPool.Count; i++)
            {
                coinPool[i].SetActive(false);
            }
        }
    }
    //根据0-center， 摄影机x ，player，的距离 插值，碰撞墙三段。中间一段 distanceToCenter，预分段timesForPiece    
    Vector3 CreatCoinPos(float t)
    {
        // Quadratic Bézier through a corner at the centre's x and the player's y; at t = 0.5 the
        // point is 0.25·player + 0.5·corner + 0.25·center.
        Vector3 playerPos = PlayerControll.instance.player.transform.position;
        Vector3 center = EdgeControll.instance.centerPos;
        Vector3 corner = new Vector3(center.x, playerPos.y, 0);

        Vector3 playerToCorner = Vector3.Lerp(playerPos, corner, t);
        Vector3 cornerToCenter = Vector3.Lerp(corner, center, t);
        Vector3 pos = Vector3.Lerp(playerToCorner, cornerToCenter, t);
        // Passed by reference so EdgeControll can adjust the point in place.
        EdgeControll.instance.CoinEdge(ref pos);
        return pos;

    }



    void HideCoinPlane()
    {
        if (didCreatCoinPlane)
        {
            didCreatCoinPlane = false;
            foreach (var item in coinPlans)
            {
                item.SetActive(false);
            }
        }
    }
    void CreatCoinPlane()
    {
       
        // Rebuilds when not yet shown or on the first position, re-enabling child coins that
        // collection deactivated.
        if (didCreatCoinPlane == false || GameControll.instance._posIndex == 0)
        {
            didCreatCoinPlane = true;

            foreach (var item in coinPlans)
            {
                item.SetActive(true);
                for (int i = 0; i < item.transform.childCount; i++)
                {
                    item.transform.GetChild(i).gameObject.SetActive(true);
                }
            }
        }
    }


    //用于停止游戏的时候会收集金币
    public void HideAll()
    {
        // Hides both the fixed layouts and the pooled coins.
        HideCoinPlane();
        HideCoins();
    }
}
