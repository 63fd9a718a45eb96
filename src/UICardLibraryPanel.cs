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

        System.Collections.Generic.List<GameObject> go1 = new System.Collections.Generic.List<GameObject>();
        // Tab i is TapBtn(i+1), and careerGroup.value is cast to EUICareerType, so the tab order
        // must match that enum.
        for (int i = 0; i < 7; ++i)
        {
            go1.Add(transform.Find("CategoryPanel/Guide_Cards_TapBtn" + (i + 1)).gameObject);
        }
        careerGroup = new UIGroup(go1, OnCareerGroupChange);

        System.Collections.Generic.List<GameObject> go2 = new System.Collections.Generic.List<GameObject>();
        for (int i = 0; i < 2; ++i)
        {
            go2.Add(transform.Find("TapSelect/Guide_Card_TapBtn" + (i + 1)).gameObject);
        }
        PieceMark = GameObjectUtil.FindChildGO(transform, "TapSelect/Guide_Card_TapBtn2/mark");
        // Both groups share one handler, and either tab change rebuilds the list from both groups'
        // current values.
        cardGroup = new UIGroup(go2, OnCareerGroupChange);

        PieceNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "wanning/PieceNum");
    }
    public void GotoCareerTable(EUICareerType careerType)
    {
        careerGroup.Change((int)careerType);
    }
    public void GotoCardTable(EUICardType careerType)
    {
        cardGroup.Change((int)careerType);
    }

    private void OnCardItemClick(PartCardItem vo)
    {
        // Opens the card panel in the Upgrade action.
        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Card, new PanelData(new UICardPanelData(vo.cardVo, EUICardAction.Upgrade)));
    }

    private void OnCareerGroupChange(int index)
    {
        // The index argument is ignored. The group values are read instead.
        var cardList = PureSingleton<UICardDataMgr>.instance.GetByCareerList((EUICareerType)careerGroup.value);
        libraryListView.UpdateList(cardList, (EUICardType)cardGroup.value);
    }

    public void RefreshData()
    {
        // Re-selects the current tabs instead of resetting them to defaults.
        cardGroup.Change(cardGroup.value);
        careerGroup.Change(careerGroup.value);

        PieceNum.text = Language.text("UI_cards_ChangeP2", PureSingleton<UIBagDataMgr>.instance.GetItemNum(10000));
    }

    public override void InitData(PanelData panelData)
    {
        EUICardType cType = panelData == null ? EUICardType.Card : (EUICardType)panelData.data;
        GotoCareerTable(EUICareerType.All);
        GotoCardTable(cType);
    }

    protected override void OnShowPanel()
    {
        RefreshData();
        CheckCardPieceMark();
    }

    public void CheckCardPieceMark()
    {
        // Only posts the check. The mark changes through SetPieceMark.
        MessageCenter.PostMessage(EMessage.RedPoint_CardPiece_Check);
    }

    public void SetPieceMark(bool status)
    {
        PieceMark.SetActive(status);
    }

    protected override void OnHidePanel()
    {
        base.OnHidePanel();
        // The list view is disposed on every hide, before unused assets are unloaded.
        if (libraryListView != null) { libraryListView.Dispose(); };
        Resources.UnloadUnusedAssets();
    }
}
