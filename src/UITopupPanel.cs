/*
 * Shows the player's diamond count and VIP level and exposes only a close callback.
 */
using UIFramework;

/// <summary>
/// 充值界面：显示玩家的钻石和 VIP 等级。本版本没有任何充值商品和购买流程（RechargeMgr 为空，
/// 充值表 Order 为空），所以这里只能查看和关闭。
/// </summary>
public class UITopupPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnClose;

    UILabel DiamondNum;
    UILabel VipLevel;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.First;
        m_PanelProperty.bgMode = UIPanelBgMode.None;
    }

    protected override void OnBindPanelElements()
    {
        DiamondNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "Diamond/Num");
        VipLevel = GameObjectUtil.FindChildComponent<UILabel>(transform, "Vip/Label");
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CloseBtn")).onClick = OnClose;
    }

    protected override void OnShowPanel()
    {
        // Both values are read once when the panel is shown. Nothing here updates them while it
        // stays open.
        DiamondNum.text = PlayerData.playerVo.diamond.ToString();
        // A level of 3 shows as VIP 3.
        VipLevel.text = "VIP " + PlayerData.playerVo.vipLevel;
    }
}
