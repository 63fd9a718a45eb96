/*
 * A buy-bomb dialog with one-bomb and ten-bomb buttons. The owner must assign the three click
 * delegates before AddDelegate runs, because AddDelegate copies their current values onto
 * CloseBtn, OneBtn and TenBtn; a delegate assigned later never reaches the button. Both price
 * labels are filled from WorldRule on every show.
 */
using UnityEngine;
using UIFramework;

/// <summary>
/// 购买炸弹（EPanelID.Mining_BuyBomb）：买一个或十个，显示各自的钻石价格
/// </summary>
public class UIMiningBuyBombPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnClose;
    public UIEventListener.VoidDelegate OnBuyOne;
    public UIEventListener.VoidDelegate OnBuyTen;

    UILabel OnePrice;
    UILabel TenPrice;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        OnePrice = GameObjectUtil.FindChildComponent<UILabel>(transform, "OneBtn/Price");
        TenPrice = GameObjectUtil.FindChildComponent<UILabel>(transform, "TenBtn/Price");
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CloseBtn")).onClick = OnClose;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "OneBtn")).onClick = OnBuyOne;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "TenBtn")).onClick = OnBuyTen;
    }

    protected override void OnShowPanel()
    {
        OnePrice.text = WorldRule.mining_buyBomb_cost_diamond.ToString();
        // The ten-bomb price is ten times the single price. For example, 20 diamonds per bomb
        // shows 200.
        TenPrice.text = (WorldRule.mining_buyBomb_cost_diamond * 10).ToString();
    }
}
