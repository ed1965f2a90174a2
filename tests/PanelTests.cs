using System.Linq;
using UnityEngine;
using Xunit;

// BaseUIManager: one panel open at a time; a switch closes the current and opens the next; panels not in the list
// (or no exact-type match) change nothing. SpinPanel: the cost steps up every three paid spins, then by 50 a group.
public class PanelTests
{
	static string[] Open ()
	{
		return UIManager.instance.panlesList.Where (p => p.gameObject.activeSelf).Select (p => p.name).ToArray ();
	}

	[Fact]
	public void SwitchingClosesTheCurrentAndIgnoresUnlistedPanels ()
	{
		Play.Start ();
		UIManager ui = UIManager.instance;
		Assert.Equal (new[] { "MainPanel" }, Open ());
		Play.Click ("Btn_Go_SelectPanel");
		Assert.Equal (new[] { "SelectPanel" }, Open ());
		Assert.Same (ui.GetPanelByType<MainPanel> (), ui.currentPanel.backPanel);

		ui.currentPanel = null;
		ui.OpenAndClosePanel<ShopPanel> (); // only Shop_*Panel subclasses exist
		ui.currentPanel = new GameObject ("Loose", typeof(RectTransform)).AddComponent<LevelPanel> ();
		Engine.Frame ();
		Assert.Equal (new[] { "SelectPanel" }, Open ());
		Assert.Same (ui.GetPanelByType<SelectPanel> (), ui.currentPanel);

		Play.Click ("Btn_Back");
		Assert.Equal (new[] { "MainPanel" }, Open ());
	}

	[Fact]
	public void SpinCostStepsUpEveryThreeSpinsPaidFromGold ()
	{
		Play.Start ();
		UIManager ui = UIManager.instance;
		SpinPanel spin = (SpinPanel)ui.GetPanelByType<SpinPanel> ();
		int[] times = { 0, 3, 32, 33, 36 };
		string[] costs = new string[times.Length];
		for (int i = 0; i < times.Length; i++) {
			PlayerPrefs.SetInt (StaticValue.GameData_SpinTimes, times [i]);
			ui.currentPanel = spin;
			costs [i] = spin.costGoldTxt.text;
			ui.currentPanel = ui.GetPanelByType<MainPanel> ();
		}
		Assert.Equal (new[] { "20", "30", "250", "300", "350" }, costs);

		PlayerPrefs.SetInt (StaticValue.GameData_SpinTimes, 2);
		GameDataManager.instance.AddGold (40);
		ui.currentPanel = spin;
		spin.Btn_Spin ();
		Assert.Equal (20, GameDataManager.instance.GetGold ());
		Assert.Equal ("30", spin.costGoldTxt.text);
		spin.Btn_Spin ();
		Assert.Equal (20, GameDataManager.instance.GetGold ());
		Assert.Equal (3, PlayerPrefs.GetInt (StaticValue.GameData_SpinTimes));
	}
}
