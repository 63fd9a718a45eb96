/*
 * Card library panel with seven career tabs and two card-type tabs. Both tab groups call
 * OnCareerGroupChange, which reads both groups' current values, gets the cards for the career from
 * UICardDataMgr and passes them, with the card type, to the list view. Clicking a card opens the
 * card panel for upgrade. On show, the panel reapplies both tabs, updates the universal-piece
 * count and posts a red-point check; SetPieceMark toggles the marker on the second card tab. On
 * hide, the list view is disposed and unused assets are unloaded.
 */
using UnityEngine;
using UIFramework;

public class UICardLibraryPanel : UIBasePanel
{
    UIGroup careerGroup;
    UIGroup cardGroup;

    CardLibraryView libraryListView;

    GameObject PieceMark;
    UILabel PieceNum;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.First;
        m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
    }

    protected override void InitUIPanel()
    {
        libraryListView = new CardLibraryView(transform.Find("Scroll View").gameObject, new CardItemNture(OnCardItemClick,1f,true,true,true,false,false,true,false,false));

        System.Collections.Generic.List<GameObject> careerTabs = new System.Collections.Generic.List<GameObject>();
        // Tab names are numbered from 1 while group indexes start at 0, so Guide_Cards_TapBtn1 is
        // index 0.
        for (int i = 0; i < 7; ++i)
        {
            careerTabs.Add(transform.Find("CategoryPanel/Guide_Cards_TapBtn" + (i + 1)).gameObject);
        }
        careerGroup = new UIGroup(careerTabs, OnCareerGroupChange);

        System.Collections.Generic.List<GameObject> cardTabs = new System.Collections.Generic.List<GameObject>();
        for (int i = 0; i < 2; ++i)
        {
            cardTabs.Add(transform.Find("TapSelect/Guide_Card_TapBtn" + (i + 1)).gameObject);
        }
        PieceMark = GameObjectUtil.FindChildGO(transform, "TapSelect/Guide_Card_TapBtn2/mark");
        // Shares the career handler, so switching either group rebuilds the list from both groups'
        // values.
        cardGroup = new UIGroup(cardTabs, OnCareerGroupChange);

        PieceNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "wanning/PieceNum");
    }
    public void GotoCareerTable(EUICareerType careerType)
    {
        // The enum value is used directly as the tab index, so EUICareerType must follow the tab
        // order.
        careerGroup.Change((int)careerType);
    }
    public void GotoCardTable(EUICardType cardType)
    {
        cardGroup.Change((int)cardType);
    }

    private void OnCardItemClick(PartCardItem vo)
    {
        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Card, new PanelData(new UICardPanelData(vo.cardVo, EUICardAction.Upgrade)));
    }

    private void OnCareerGroupChange(int index)
    {
        var cardList = PureSingleton<UICardDataMgr>.instance.GetByCareerList((EUICareerType)careerGroup.value);
        libraryListView.UpdateList(cardList, (EUICardType)cardGroup.value);
    }

    public void RefreshData()
    {
        // Reapplies both current selections so the list is rebuilt from fresh data on each show.
        cardGroup.Change(cardGroup.value);
        careerGroup.Change(careerGroup.value);

        PieceNum.text = Language.text("UI_cards_ChangeP2", PureSingleton<UIBagDataMgr>.instance.GetItemNum(UIBagConst.UniversalPieceID));
    }

    public override void InitData(PanelData panelData)
    {
        // With no panelData the Card tab is chosen; otherwise data must hold a boxed EUICardType,
        // or the cast throws.
        EUICardType cardType = panelData == null ? EUICardType.Card : (EUICardType)panelData.data;
        // The career filter is reset to All every time data is set.
        GotoCareerTable(EUICareerType.All);
        GotoCardTable(cardType);
    }

    protected override void OnShowPanel()
    {
        RefreshData();
        CheckCardPieceMark();
    }

    public void CheckCardPieceMark()
    {
        MessageCenter.PostMessage(EMessage.RedPoint_CardPiece_Check);
    }

    public void SetPieceMark(bool status)
    {
        PieceMark.SetActive(status);
    }

    protected override void OnHidePanel()
    {
        base.OnHidePanel();
        // The list view is disposed on hide; the panel does not recreate it in OnShowPanel.
        if (libraryListView != null) { libraryListView.Dispose(); };
        Resources.UnloadUnusedAssets();
    }
}
