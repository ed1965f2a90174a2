/*
 * Parallel tables that share positions: ground and player names in English and Chinese with their
 * prices, plus trick prices; index 0 of each price table costs 0.
 */
using UnityEngine;

public class ItermData : BaseMonoBehaviorSingleton<ItermData>
{
    //0悬崖 1沙漠 2冰川 3泳池 4海港
    public string[] Name_Ground_E = new string[] { "Cliff", "Desert", "Glacier", "Swimming Pool", "SeaPort" };
    public string[] Name_Ground_C = new string[] { "悬崖", "沙漠", "冰川", "泳池", "海港" };
    //0伦纳德 1卡拉 2杰瑞
    public string[] Name_Player_E = new string[] { "Leonard", "Cara", "Jerry" };
    public string[] Name_Player_C = new string[] { "伦纳德", "卡拉", "杰瑞" };

    public int[] Ground_Price = new int[] { 0, 800, 1200, 1600, 2000 };
    public int[] Player_Price = new int[] { 0, 500, 1000 };
    public int[] Trick_Price = new int[] { 0, 100, 250, 250, 500, 500, 1000, 1000, };
}
