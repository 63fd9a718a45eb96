/*
 * Shows a card's pokedex details. InitData takes the CardCfg from the panel data; OnShowPanel
 * writes the card's name and hands the same config to the skill and transfer views before showing
 * and updating each. Only the transfer view is hidden when the panel hides.
 */
using UIFramework;
using UnityEngine;

/// <summary>
/// 图鉴详情：卡牌名字、技能列表（SkillView）和模型（TransferView）
/// </summary>
public class UIPokedexInfoPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnClose;

    private UILabel cardName;
    private UIPokedexSkillView skillView;
    private UIPokedexTransferView transferView;
    internal CardCfg curCfg;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        cardName = GameObjectUtil.FindChildComponent<UILabel>(transform, "Name");
        skillView = new UIPokedexSkillView(GameObjectUtil.FindChildGO(transform, "SkillView"));
        transferView = new UIPokedexTransferView(GameObjectUtil.FindChildGO(transform, "TransferView"));
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CloseBtn")).onClick = OnClose;
    }

    public override void InitData(PanelData panelData)
    {
        // panelData.data must be a CardCfg: as yields null for anything else, and OnShowPanel then
        // reads curCfg.name.
        curCfg = panelData.data as CardCfg;
    }

    protected override void OnShowPanel()
    {
        cardName.text = curCfg.name;
        // curCfg is assigned before UpdateView because each view builds its content from that
        // field.
        skillView.curCfg = curCfg;
        skillView.ShowView();
        skillView.UpdateView();
        transferView.curCfg = curCfg;
        transferView.ShowView();
        transferView.UpdateView();
    }

    protected override void OnHidePanel()
    {
        transferView.HideView();
        base.OnHidePanel();
    }
}
