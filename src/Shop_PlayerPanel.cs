/*
 * Player shop panel. Opening it refreshes items, clicking an owned character saves it and returns,
 * and SetLight passes a scene light to the showcase materials.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;
public class Shop_PlayerPanel : ShopPanel
{
    [Header("人物商店广场参数")]
    public List<Renderer> renderers;

    public Light mylight;
    public float instensity;
    public override void Open()
    {
        base.Open();

        AudioManager.instance.Bgm.Play_MuneBgm();

        CheckIterm();

        Fit_ExternScree();
    }
    public override void Close()
    {
        base.Close();
    }
    /// <summary>
    /// An owned character is selected, and an unowned one opens the buy tip.
    /// </summary>
    public void Btn_ItermClick(Shop_Iterm_Player iterm)
    {
        if (iterm.didBuy)
        {
            SelectPlayer(iterm.itermID);
        }
        else
        {
            transform.parent.GetComponentInChildren<TipPanel>().Show_Buy_Tip(iterm);
        }
    }
    /// <summary>
    /// From GamePanel, the panel first goes back and then tells the game to swap the player. From
    /// SettlePanel, the back target is redirected to MainPanel.
    /// </summary>
    public void SelectPlayer(int index)
    {
        PlayerPrefs.SetInt(StaticValue.GameChoose_PlayerID, index);
        if (backPanel == manager.GetPanelByType<GamePanel>())
        {
            Btn_Back();
            GameControll.instance.Game_ChangePlayer();
        }
        else if (backPanel == manager.GetPanelByType<SettlePanel>())
        {
            backPanel = manager.GetPanelByType<MainPanel>();
            Btn_Back();
        }
        else
        {
            Btn_Back();
        }
    }

    /// <summary>
    /// Negates the light's forward direction and puts the intensity in w. The change goes to
    /// sharedMaterial, so every renderer that shares the material is affected.
    /// </summary>
    public void SetLight()
    {
        for (int i = 0; i < renderers.Count; i++)
        {
            renderers[i].sharedMaterial.SetVector("_lightDir", new Vector4(-mylight.transform.forward.x, -mylight.transform.forward.y, -mylight.transform.forward.z, instensity));
            renderers[i].sharedMaterial.SetColor("_lightColor", mylight.color);
        }
    }
}
