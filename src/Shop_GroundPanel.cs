/*
 * Opens the ground shop and handles choosing a ground. Open gives each ground item its English and
 * Chinese name-bar sprites by item ID, then refreshes the items and fits the screen. A click on an
 * owned ground either returns to the main panel or switches to that ground's scene. A click on an
 * unowned ground opens the buy tip.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;
public class Shop_GroundPanel : ShopPanel
{
    public List<Sprite> NameBarSprite_E;
    public List<Sprite> NameBarSprite_C;
    public override void Open()
    {
        base.Open();

        Shop_Iterm_Ground[] iterms = transform.GetComponentsInChildren<Shop_Iterm_Ground>();
        for (int i = 0; i < iterms.Length; i++)
        {
            // The sprites are assigned before CheckIterm, since Shop_Iterm_Ground.Check draws the
            // name bar from them. Each list needs an entry for every itermID.
            iterms[i].NameBarSpriteE = NameBarSprite_E[iterms[i].itermID];
            iterms[i].NameBarSpriteC = NameBarSprite_C[iterms[i].itermID];
        }

        CheckIterm();

        Fit_ExternScree();
    }
    public void Btn_Choose(Shop_Iterm_Ground iterm)
    {
        if (iterm.didBuy)
        {
            // Choosing the ground that is already saved goes straight back to the main panel. A
            // different one is saved and its scene is opened.
            if (PlayerPrefs.GetInt(StaticValue.GameChoose_GroundID, 0) == iterm.itermID)
            {
                manager.OpenAndClosePanel<MainPanel>();
            }
            else
            {
                PlayerPrefs.SetInt(StaticValue.GameChoose_GroundID, iterm.itermID);
                GameSceneManager.instance.OpenScene(iterm.itermID, true);
            }
        }
        else
        {
            transform.parent.GetComponentInChildren<TipPanel>().Show_Buy_Tip(iterm);
        }
    }
}
