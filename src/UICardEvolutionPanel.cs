/*
 * Lists currentCard's evolutions as card items and shows the picked one: element, career, name,
 * rank, 3D model, item costs and gold cost. The UpdateList coroutine fills reused items right away
 * and yields one frame after each newly created item, so a long list is built over several frames.
 * OnItemClick stores the item's evolution in cfg, and SetCost reads it. On hide the items are
 * deactivated but kept in cardItems, so the next show reuses them.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine;
using UIFramework;

public class UICardEvolutionPanel : UIBasePanel
{
    // 变量
    public UIEventListener.VoidDelegate OnConfirm;
    public UIEventListener.VoidDelegate OnClose;

    UISprite elementSprite;
    UISprite careerIcon;
    UILabel cardName;
    UISprite cardRank;
    UITexture modelTexture;

    /// <summary>
    /// Created on the first SetModel call and updated in place after that, so its texture is bound
    /// to modelTexture only once.
    /// </summary>
    internal UIModel model;
    List<UIBagItem> CostItems = new List<UIBagItem>();
    UIGrid ItemGrid;
    UILabel GoldCost;
    List<PartCardItem> cardItems = new List<PartCardItem>();
    UIGrid CardGrid;


    // 脚本参数

    internal CardVo currentCard;
    /// <summary>
    /// Evolution config picked last; set only by OnItemClick when the item has a card config.
    /// </summary>
    internal CardEvolutionCfg cfg;

    // 函数
    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        elementSprite = transform.Find("CenterPart/StarsAndName/QualityAndName/Image").GetComponent<UISprite>();
        careerIcon = transform.Find("CenterPart/StarsAndName/QualityAndName/Quality").GetComponent<UISprite>();
        cardName = transform.Find("CenterPart/StarsAndName/QualityAndName/Name").GetComponent<UILabel>();
        cardRank = transform.Find("CenterPart/StarsAndName/QualityAndName/Rank").GetComponent<UISprite>();
        modelTexture = GameObjectUtil.FindChildComponent<UITexture>(transform, "CenterPart/model");

        Transform costGrid = transform.Find("Condition/Grid");
        ItemGrid = costGrid.GetComponent<UIGrid>();
        // Cost slots come from the children of Condition/Grid, which must be named PART_Item0 up
        // to childCount-1.
        for (int i = 0; i < costGrid.childCount; ++i)
        {
            CostItems.Add(new UIBagItem(GameObjectUtil.FindChildGO(costGrid, "PART_Item" + i)));
        }

        GoldCost = GameObjectUtil.FindChildComponent<UILabel>(transform, "GoldCost/GoldCost");
        CardGrid = GameObjectUtil.FindChildComponent<UIGrid>(transform, "SelectCardPanel/Grid");
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(transform.Find("ConfirmBtn").gameObject).onClick = OnConfirm;
        MyEventListener.Get(transform.Find("CloseBtn").gameObject).onClick = OnClose;
    }

    public override void InitData(PanelData panelData)
    {
        // A null panelData, or data that is not a CardVo, leaves currentCard null; UpdateList then
        // shows one unfilled item.
        currentCard = panelData == null ? null : panelData.data as CardVo;
    }

    protected override void OnShowPanel()
    {
        // StartCoroutine runs UpdateList up to its first yield, and that yield comes only after
        // the first item is created and filled, so cardItems[0] is valid here. OnItemClick ignores
        // the unfilled item made when there are no evolutions.
        StartCoroutine(UpdateList());
        OnItemClick(cardItems[0]);
    }

    IEnumerator UpdateList()
    {
        int count = currentCard == null ? 0 : currentCard.cfg.evolutions.Count;
        // With no evolutions, one unfilled item is still made so cardItems[0] exists for
        // OnShowPanel.
        if(count == 0){ CreateCardItem(); }
        for (int i = 0; i < count; ++i)
        {
            // With 2 pooled items and 4 evolutions, items 0 and 1 are refilled at once, then items
            // 2 and 3 are each created, filled and followed by a one-frame yield.
            bool created = i >= cardItems.Count;
            if (created) { CreateCardItem(); }
            cardItems[i].UpdateItem(BaseCfgHelper<CardEvolutionCfgHelper, CardEvolutionCfg>.instance.GetCfg(currentCard.cfg.evolutions[i]), currentCard.level);
            // Reposition is requested after each item so the grid lays out items as they appear
            // across frames.
            CardGrid.repositionNow = true;
            if (created) { yield return null; }
        }
    }

    void CreateCardItem()
    {
        cardItems.Add(CardItemUtil.GetCardItem(CardGrid.gameObject, new CardItemNture(OnItemClick,1,true,true,true,false,false,false,false,false)));
    }

    void OnItemClick(PartCardItem cardItem)
    {
        // Unfilled items are ignored, so cfg and the display keep their last values.
        if (cardItem.cardCfg != null)
        {
            cfg = cardItem.evolution;
            SetData(cardItem.cardCfg);
            SetCost();
        }
    }

    void SetCost()
    {
        for (int i = 0; i < CostItems.Count; ++i)
        {
            // Slots beyond the evolution's cost list are hidden; with 4 slots and 2 costs, slots 2
            // and 3 are hidden.
            if (i >= cfg.CostItems.Count)
            {
                CostItems[i].go.SetActive(false);
            }
            else
            {
                CostItems[i].UpdateItem(cfg.CostItems[i]);
                // The count turns white when the bag holds at least the required amount, otherwise
                // red; holding 3 of 5 shows red.
                CostItems[i].SetNumColor(PureSingleton<UIBagDataMgr>.instance.GetItemNum(cfg.CostItems[i].item) >= cfg.CostItems[i].num ? Color.white : Color.red);
            }
        }
        ItemGrid.repositionNow = true;

        GoldCost.text = cfg.gold.ToString();
    }

    void SetData(CardCfg card)
    {
        elementSprite.spriteName = CardUtil.GetElementIcon(card.element);
        careerIcon.spriteName = CardUtil.GetCareerIcon(card.career);
        cardName.text = Language.text(card.name);
        cardRank.spriteName = card.stageIcon;
        SetModel(card);
    }

    void SetModel(CardCfg card)
    {
        if (model == null)
        {
            model = new UIModel(card,false,false);
            modelTexture.mainTexture = model.modelTexture;
        }
        else
        {
            model.UpdateModel(card);
        }
    }

    protected override void OnHidePanel()
    {
        // Deactivated before the base hide runs; the items stay pooled for the next show.
        cardItems.ForEach(a => a.go.SetActive(false));
        base.OnHidePanel();
        // Frees assets no longer referenced, such as textures used by the hidden items.
        Resources.UnloadUnusedAssets();
    }
}
