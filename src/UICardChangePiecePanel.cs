/*
 * Exchange dialog that turns owned source pieces into a target item. InitData takes the exchange
 * data, and OnShowPanel fills the title and both item slots. RefreshNum reads bag counts to set
 * the many-exchange label, the progress bar against the data's maximum and the gray state of both
 * buttons. It is public and can be rerun alone. Button clicks go to delegates supplied by the
 * caller.
 */
using UnityEngine;

public class UICardChangePiecePanel : UIFramework.UIBasePanel
{
    public UIEventListener.VoidDelegate OnChangeOne;
    public UIEventListener.VoidDelegate OnChangeMany;
    public UIEventListener.VoidDelegate OnClose;
    internal UICardChangePieceData data;
    private GameObject Change1Btn;
    private GameObject Change10Btn;
    private UILabel ChangeLabel;
    private UIBagItem ItemFrom;
    private UIBagItem ItemTo;
    private UILabel ManyChangeBtnText;
    private UILabel ProgressText;
    private UISprite ProgressBar;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIFramework.UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        ChangeLabel = GameObjectUtil.FindChildComponent<UILabel>(transform, "Label");
        ItemFrom = new UIBagItem(GameObjectUtil.FindChildGO(transform, "bianh/PART_Item_1"));
        ItemTo = new UIBagItem(GameObjectUtil.FindChildGO(transform, "bianh/PART_Item_10"));
        ManyChangeBtnText = GameObjectUtil.FindChildComponent<UILabel>(transform, "Change10Btn/Label");
        ProgressBar = GameObjectUtil.FindChildComponent<UISprite>(transform, "suipian/jindu/Sprite");
        ProgressText = GameObjectUtil.FindChildComponent<UILabel>(transform, "suipian/jindu/Label");
        Change1Btn = GameObjectUtil.FindChildGO(transform, "Change1Btn");
        Change10Btn = GameObjectUtil.FindChildGO(transform, "Change10Btn");
    }

    protected override void AddDelegate()
    {
        // The delegate values are copied when this runs, so OnChangeOne, OnChangeMany and OnClose
        // must be assigned beforehand. Reassigning them later does not reach the buttons.
        MyEventListener.Get(Change1Btn).onClick = OnChangeOne;
        MyEventListener.Get(Change10Btn).onClick = OnChangeMany;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CloseBtn")).onClick = OnClose;
    }

    public override void InitData(UIFramework.PanelData panelData)
    {
        // A null panelData, or data of another type, leaves data null, and both OnShowPanel and
        // RefreshNum handle that.
        this.data = panelData == null ? null : panelData.data as UICardChangePieceData;
    }

    protected override void OnShowPanel()
    {
        // With no exchange data the target item shows empty and the counts are left as they are.
        if (data != null)
        {
            ChangeLabel.text = Language.text("UI_Change_to", data.item.name);
            // Only the first required item is shown and counted as the source.
            ItemFrom.UpdateItem(data.item.needItem[0]);
            ItemTo.UpdateItem(data.item.id, 1);
        }
        else
            ItemTo.UpdateItem();

        RefreshNum();
    }

    public void RefreshNum()
    {
        if (data == null)
            return;
        // sourceNum counts the source pieces owned. The many-exchange button shows min(sourceNum, 10), or 1
        // when none are owned so the label never reads 0.
        int sourceNum = PureSingleton<UIBagDataMgr>.instance.GetItemNum(data.item.needItem[0].item);
        ManyChangeBtnText.text = Language.text("UI_Change_2", sourceNum >= 10 ? 10 : sourceNum == 0 ? 1 : sourceNum);
        int targetNum = PureSingleton<UIBagDataMgr>.instance.GetItemNum(data.item.id);
        ProgressText.text = TextUtil.GetProgressText(targetNum, data.maxNum);
        // Float division gives a fraction: for example, 3 owned with a maximum of 10 fills 0.3 of
        // the bar.
        ProgressBar.fillAmount = targetNum / (float) data.maxNum;

        // Both buttons are grayed whenever no source pieces are owned, whatever the target count.
        if (sourceNum == 0)
        {
            ColorUtil.Gray(Change1Btn, true);
            ColorUtil.Gray(Change10Btn, true);
        }
        else
        {
            ColorUtil.Colour(Change1Btn);
            ColorUtil.Colour(Change10Btn);
        }
    }
}
