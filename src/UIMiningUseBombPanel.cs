/*
 * Confirms using a bomb on the cell being dug. InitData stores that cell's MiningElementVo and
 * writes the current bomb count into the tip. The cancel, close and use buttons run delegates that
 * other code assigns before AddDelegate.
 */
using UnityEngine;
using UIFramework;

/// <summary>
/// 正在挖的矿格（EPanelID.Mining_UseBomb）：用炸弹马上挖完，或取消挖矿
/// </summary>
public class UIMiningUseBombPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnCancel;
    public UIEventListener.VoidDelegate OnClose;
    public UIEventListener.VoidDelegate OnUse;

    /// <summary>
    /// 正在挖的矿格
    /// </summary>
    internal MiningElementVo data;

    UILabel TipLabel;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        TipLabel = GameObjectUtil.FindChildComponent<UILabel>(transform, "Label");
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CancelBtn")).onClick = OnCancel;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CloseBtn")).onClick = OnClose;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "UseBtn")).onClick = OnUse;
    }

    public override void InitData(PanelData panelData)
    {
        // panelData.data must be a MiningElementVo or the cast throws. The bomb count is written
        // only here, so it stays as it was when the panel opened.
        data = (MiningElementVo)panelData.data;
        TipLabel.text = Language.text("ui_mining_useBombTips", UIBagUtil.GetBombNum());
    }
}
