/*
 * Player shop item that picks its button sprite from its owned, selected and language state, and
 * plays an entry animation when it comes into view. Awake fixes the type so the base class uses
 * the player keys. Update plays the animation on the frame the model's bounds enter the main
 * camera's frustum.
 */
using UnityEngine;
using UnityEngine.UI;
public class Shop_Iterm_Player : Shop_Iterm
{
    public Image Btn;
    public Text priceText;
    [Header("未购买UI")]
    public Sprite lockSprite;
    [Header("已拥有UI")]
    public Sprite unLockSprite;
    public Sprite unLockSprite_C;
    [Header("已选择UI")]
    public Sprite chooseSprite;
    public Sprite chooseSprite_C;

    [Space]
    public Image introductionImg;
    public Sprite introductionSprite_C;

    bool _oIsRendered;
    bool _nIsRendered;
    void Awake()
    {
        type = ItermType.Player;
    }
    /// <summary>
    /// The names and the price are loaded once. The later sprite choices override earlier ones in
    /// order: unlocked, then its Chinese version, then selected, then its Chinese version.
    /// </summary>
    public override void Check()
    {
        if (!checkData)
        {
            checkData = true;
            Name_E = (ItermData.instance.Name_Player_E[itermID]);
            Name_C = (ItermData.instance.Name_Player_C[itermID]);
            price = ItermData.instance.Player_Price[itermID];
        }
        base.Check();
        if (!didBuy)
        {
            Btn.sprite = lockSprite;
            priceText.enabled = true;
            priceText.text = price.ToString();
        }
        else
        {
            priceText.enabled = false;
            Btn.sprite = unLockSprite;
            if (MonoBehaviorSingletonCarrier.instance.ChineseMode)
            {
                Btn.sprite = unLockSprite_C;
            }
            if (didSelect)
            {
                Btn.sprite = chooseSprite;
                if (MonoBehaviorSingletonCarrier.instance.ChineseMode)
                {
                    Btn.sprite = chooseSprite_C;
                }
            }
        }

        if (MonoBehaviorSingletonCarrier.instance.ChineseMode)
        {
            introductionImg.sprite = introductionSprite_C;
        }
    }
    /// <summary>
    /// Reacts only to the change from hidden to visible. _oIsRendered starts false, so an item that
    /// is visible on its first frame plays the animation then.
    /// </summary>
    void Update()
    {
        _nIsRendered = CheckRenderer();
        if (!_oIsRendered && _nIsRendered)
        {
            GetComponentInChildren<Animator>().Play("ShopMove", 0);
        }
        _oIsRendered = _nIsRendered;
    }
    bool CheckRenderer()
    {
        Bounds bounds = GetComponentInChildren<SkinnedMeshRenderer>().bounds;
        return IsVisibleFrom(bounds, Camera.main);
    }
    bool IsVisibleFrom(Bounds bounds, Camera camera)
    {
        Plane[] planes = GeometryUtility.CalculateFrustumPlanes(camera);
        return GeometryUtility.TestPlanesAABB(planes, bounds);
    }
}
