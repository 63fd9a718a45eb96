/// <summary>
/// Confirmation dialog for decomposing a card. InitData takes the card from the panel data. Showing
/// the panel fills the card view and one reward item, built from the first entry of the card
/// config's piece list with the count from the first value of its piece config; with no card, the
/// reward slot is emptied. Close and confirm clicks go to delegates copied when AddDelegate runs,
/// so they must be set before that.
/// </summary>
public class UICardDecomposePanel : UIFramework.UIBasePanel
{
    public UIEventListener.VoidDelegate OnClose;
    public UIEventListener.VoidDelegate OnConfirm;
    private PartCardItem PART_CardPiece;
    private UIBagItem PART_Item;
    internal CardVo card;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIFramework.UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        PART_CardPiece = new PartCardItem(GameObjectUtil.FindChildGO(transform, "DecompGrid/PART_Card"));
        PART_Item = new UIBagItem(GameObjectUtil.FindChildGO(transform, "Panel/Grid/PART_RewardItem/PART_Item"));
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CloseBtn")).onClick = OnClose;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "ConfirmBtn")).onClick = OnConfirm;
    }

    public override void InitData(UIFramework.PanelData panelData)
    {
        this.card = panelData.data as CardVo;
    }

    protected override void OnShowPanel()
    {
        PART_CardPiece.UpdateItem(card);
        if (card == null)
            PART_Item.UpdateItem();
        else
        {
            ItemData data = new ItemData();
            data.item = card.cfg.pcs[0];
            data.num = card.PcsCfg.value[0];
            PART_Item.UpdateItem(data);
        }
    }
}
