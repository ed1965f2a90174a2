/*
 * Builds one Shop_Iterm on a new GameObject per case and reads the flags that Check sets from
 * PlayerPrefs.
 */
using UnityEngine;
using Xunit;

// Shop_Iterm.Check: owned per type and ID (stored 1, or a default item); chosen is one saved ID per type.
public class ShopItemTests
{
	static Shop_Iterm Item (ItermType type, int id, bool defult = false)
	{
		Shop_Iterm item = new GameObject ("item").AddComponent<Shop_Iterm> ();
		item.type = type;
		item.itermID = id;
		item.defultIterm = defult;
		// Check is called only after type, itermID and defultIterm are set, so the flags it fills
		// reflect those values.
		item.Check ();
		return item;
	}

	[Fact]
	public void OwnedIsKeptPerTypeAndIdAndDefaultItemsAreOwned ()
	{
		Engine.Reset ();
		Shop_Iterm diver = Item (ItermType.Player, 1);
		Assert.False (diver.didBuy);
		diver.BuySuccess ();
		diver.Check ();
		Assert.True (diver.didBuy);
		Assert.False (Item (ItermType.Trick, 1).didBuy);
		Assert.False (Item (ItermType.Player, 2).didBuy);
		// The owned key is GameShop, then the type's int, "_" and the ID. A stored 0 under that
		// key does not count as owned.
		PlayerPrefs.SetInt (StaticValue.GameShop + (int)ItermType.Player + "_" + 2, 0);
		Assert.False (Item (ItermType.Player, 2).didBuy);
		Assert.True (Item (ItermType.Ground, 3, true).didBuy);
	}

	[Fact]
	public void ChosenIsTheSavedIdOfItsOwnTypeOrIdZero ()
	{
		Engine.Reset ();
		Assert.True (Item (ItermType.Trick, 0).didSelect);
		PlayerPrefs.SetInt (StaticValue.GameChoose_PlayerID, 2);
		Assert.True (Item (ItermType.Player, 2).didSelect);
		// Once PlayerID 2 is saved, ID 0 is no longer chosen, and ID 2 of the other types is not
		// chosen either.
		Assert.False (Item (ItermType.Player, 0).didSelect);
		Assert.False (Item (ItermType.Trick, 2).didSelect);
		Assert.False (Item (ItermType.Ground, 2).didSelect);
	}
}
