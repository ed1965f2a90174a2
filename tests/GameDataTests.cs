/*
 * Checks gold spending against the balance and the change event.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameDataTests
{
	[Fact]
	public void UseGoldPaysAndRefusesMoreThanTheBalance ()
	{
		Engine.Reset ();
		int changes = 0;
		GameDataManager.instance.Event_GoldChange += () => changes++;
		GameDataManager.instance.AddGold (100);
		Assert.True (GameDataManager.instance.UseGold (60));
		Assert.Equal (40, GameDataManager.instance.GetGold ());
		Assert.Equal (2, changes);
		// A refused payment leaves the stored gold at 40 and raises no event. The two changes
		// counted come from AddGold and UseGold(60).
		Assert.False (GameDataManager.instance.UseGold (41));
		Assert.Equal (40, PlayerPrefs.GetInt (StaticValue.Gold));
		Assert.Equal (2, changes);
	}
}
