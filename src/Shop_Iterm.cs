/*
 * Base shop item that works out its own owned and selected state from PlayerPrefs. Check builds a
 * per-item purchase key from the type and ID, and picks the shared chosen-ID key for the item's
 * type.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shop_Iterm : MonoBehaviour
{
    //可以继续添加商城道具
    public ItermType type;
    public int itermID;
    public bool defultIterm = false; 
    public bool didBuy = false;
    public bool didSelect = false;
    public int price;
    public string Name_E;
    public string Name_C;
    public bool checkData = false;
    private string PlayerPrefs_ShopItem_Path = string.Empty;
    private string PlayerPrefs_ShopChoose_Path = string.Empty;

    /// <summary>
    /// For example, enum value 1 with itermID 3 gives GameShop + "1_3". The purchase key is built
    /// once, and the chosen-ID key is reset on every call.
    /// </summary>
    public virtual void Check()
    {
        if (PlayerPrefs_ShopItem_Path == string.Empty)
            PlayerPrefs_ShopItem_Path = StaticValue.GameShop + (int)type + "_" + itermID;

        switch (type)
        {
            case ItermType.Ground:
                PlayerPrefs_ShopChoose_Path = StaticValue.GameChoose_GroundID;
                break;
            case ItermType.Player:
                PlayerPrefs_ShopChoose_Path = StaticValue.GameChoose_PlayerID;
                break;
            case ItermType.Trick:
                PlayerPrefs_ShopChoose_Path = StaticValue.GameChoose_ActID;
                break;
            default:
                break;
        }

        // A missing key reads as -1, so an item counts as owned only after BuySuccess has written
        // 1. Default items are always owned.
        didBuy = PlayerPrefs.GetInt(PlayerPrefs_ShopItem_Path, -1) == 1;

        if (defultIterm)
        {
            didBuy = true;
        }

        // A missing chosen-ID key reads as 0, so item 0 counts as selected until another is saved.
        didSelect = PlayerPrefs.GetInt(PlayerPrefs_ShopChoose_Path, 0) == itermID;

    }

    /// <summary>
    /// Needs Check to have built the purchase key first.
    /// </summary>
    public virtual void BuySuccess()
    {
        PlayerPrefs.SetInt(PlayerPrefs_ShopItem_Path, 1);
    }
}
