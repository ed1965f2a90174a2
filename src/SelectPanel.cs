/*
 * Runs a selection panel that hides the gold display while open and restores it on Close. Open
 * applies the Chinese images and button sprites under the shared language rule, then refreshes
 * every SelectIterm child.
 */
using UnityEngine;

public class SelectPanel : BasePanel {

    public GameObject gold;

    [Header("按钮的图片")]
    public Sprite On;
    public Sprite Off;
    public Sprite On_C;
    public Sprite Off_C;

    public override void Open()
    {
        base.Open();
        if((!didChange || MonoBehaviorSingletonCarrier.instance.RealTimeCheckLanguage) && ChineseMode)
        {
            ChangeImg();
            ChangeButtonSprite();
        }
        Check();
        gold.SetActive(false);
        Fit_ExternScree();
    }

    /// <summary>
    /// Replaces the On and Off sprites with the Chinese ones for the rest of this panel's lifetime.
    /// </summary>
    void ChangeButtonSprite()
    {
        On = On_C;
        Off = Off_C;
    }

    public override void Close()
    {
        base.Close();
        gold.SetActive(true);
    }

    public override void Btn_Back()
    {
        base.Btn_Back();
    }

    public void Check()
    {
        // GetComponentsInChildren also includes any SelectIterm on this object itself.
        foreach (SelectIterm g in GetComponentsInChildren<SelectIterm>())
        {
            g.Check();
        }
    }
}
