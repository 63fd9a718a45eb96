/*
 * Shows one newly gained card. InitData stores the CardVo from the panel data, and OnShowPanel
 * fills the card slot, the name and the tip from it. The close button calls OnClose, which
 * UIGetCardLogic sets.
 */
using UIFramework;
using UnityEngine;

/// <summary>
/// 获得新卡牌的弹窗：卡牌格子和名字；获得时已转为碎片的卡牌显示得到的碎片
/// </summary>
public class UIGetCardPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnClose;

    public CardVo cardVo { get; private set; }
    private PartCardItem cardItem;
    private UILabel cardName;
    private UILabel tips;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        cardItem = new PartCardItem(GameObjectUtil.FindChildGO(transform, "PART_Card"));
        cardName = GameObjectUtil.FindChildComponent<UILabel>(transform, "Name");
        tips = GameObjectUtil.FindChildComponent<UILabel>(transform, "Tips");
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CloseBtn")).onClick = OnClose;
    }

    public override void InitData(PanelData panelData)
    {
        // Panel data that is not a CardVo leaves cardVo null.
        cardVo = panelData.data as CardVo;
    }

    protected override void OnShowPanel()
    {
        cardItem.UpdateItem(cardVo);
        cardName.text = cardVo.cfg.name;
        // isDecompose picks the tip: the pieces text with the item name and count, or otherwise
        // the new-card text.
        if (cardVo.isDecompose)
        {
            // 已有这张卡牌，转为碎片：cfg.pcs[0] 共 PcsCfg.value[0] 个
            tips.text = Language.text("ui_card_getPieces", ItemCfgHelper.instance.GetItemName(cardVo.cfg.pcs[0]), cardVo.PcsCfg.value[0]);
        }
        else
        {
            tips.text = Language.text("ui_card_getNew");
        }
    }
}
