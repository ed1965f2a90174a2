/*
 * Spin panel that raises the spin price with the number of spins, stepping up every three spins.
 * OnEnable shows the current cost. A paid spin adds one to the spin count and works out the cost
 * again.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpinPanel : BasePanel {

    public Text costGoldTxt;

    int _costGold;
    /// <summary>
    /// Cost for each group of three spins. Past the table, each further group adds 50.
    /// </summary>
    int[] _costGorup = new int[] { 20, 30, 45, 60, 80, 100, 125, 150, 180, 200, 250 };
    void OnEnable()
    {
        CheckCost();
    }

    /// <summary>
    /// For example, 7 spins gives group 2 and a cost of 45. 33 spins gives group 11 and a cost of
    /// 250 + 1×50 = 300.
    /// </summary>
    void CheckCost()
    {
        int times = PlayerPrefs.GetInt(StaticValue.GameData_SpinTimes, 0);
        int group = times / 3;
        if (group < _costGorup.Length)
        {
            _costGold = _costGorup[group];
        }
        else
        {
            _costGold = _costGorup[_costGorup.Length - 1] + ((group - _costGorup.Length + 1) * 50);
        }
        costGoldTxt.text = _costGold + "";
    }


    /// <summary>
    /// Spins only if UseGold reports that the cost was paid.
    /// </summary>
    public void Btn_Spin()
    {
        if (GameDataManager.instance.UseGold(_costGold))
            Spin();
    }
    public void Spin()
    {
        PlayerPrefs.SetInt(StaticValue.GameData_SpinTimes, PlayerPrefs.GetInt(StaticValue.GameData_SpinTimes, 0) + 1);
        CheckCost();
    }
}
