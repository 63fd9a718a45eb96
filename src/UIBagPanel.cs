/*
 * Holds the bag screen: a tab group, a list view and a details view that share one listData list
 * and one selected index. A tab change or a bag message calls UpdateList. UpdateList rebuilds
 * listData from UIBagDataMgr for the current tab, hands it to the list view, then calls Select,
 * which updates the highlight, the empty marker and the details. SelectedGoods and SelectedRecipe
 * read the same index and differ only by type.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 背包：页签 Btn_0..Btn_2 按 EUIGoodsType 列出道具，Btn_3 是合成配方（能合成的排在前面）；
/// 右边是选中项的详情。PanelData 为 true 时打开合成页。
/// </summary>
public class UIBagPanel : UIFramework.UIBasePanel
{
    /// <summary>
    /// 合成页签
    /// </summary>
    public const int CompoundTab = 3;

    public UIEventListener.VoidDelegate OnSell;
    public UIEventListener.VoidDelegate OnUse;
    public UIEventListener.VoidDelegate OnCompound;

    internal UIGroup tabGroup;
    UIBagListView listView;
    UIBagDetailsView detailsView;
    GameObject empty;
    GameObject compoundRedPoint;

    bool openCompound;
    List<object> listData = new List<object>();
    int selectedIndex;

    /// <summary>
    /// 选中的道具（道具页）
    /// </summary>
    public GoodsSVo SelectedGoods
    {
        // Returns null when the index is past the end (including on an empty list) or when the
        // entry is an ItemCfg.
        get { return selectedIndex < listData.Count ? listData[selectedIndex] as GoodsSVo : null; }
    }

    /// <summary>
    /// 选中的合成配方（合成页）
    /// </summary>
    public ItemCfg SelectedRecipe
    {
        get { return selectedIndex < listData.Count ? listData[selectedIndex] as ItemCfg : null; }
    }

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.IndistinctBg_NotEvent;
        m_PanelProperty.panelType = UIFramework.UIPanelType.First;
    }

    protected override void OnBindPanelElements()
    {
        listView = new UIBagListView(this, GameObjectUtil.FindChildGO(transform, "Animation/ItemList"));
        detailsView = new UIBagDetailsView(this, GameObjectUtil.FindChildGO(transform, "Animation/Details"));
        empty = GameObjectUtil.FindChildGO(transform, "Animation/Empty");
        compoundRedPoint = GameObjectUtil.FindChildGO(transform, "Animation/Tabs/Btn_3/RedPoint");
        var btnList = new List<GameObject>();
        Transform tabs = transform.Find("Animation/Tabs");
        for (int i = 0; i < tabs.childCount; i++)
        {
            btnList.Add(GameObjectUtil.FindChildGO(tabs, "Btn_" + i));
        }
        tabGroup = new UIGroup(btnList, OnTabChange, CheckTab);
        listView.ShowView();
        detailsView.ShowView();
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Animation/Details/SellBtn")).onClick = OnSell;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Animation/Details/UseBtn")).onClick = OnUse;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Animation/Details/CompoundBtn")).onClick = OnCompound;
    }

    public override void InitData(UIFramework.PanelData panelData)
    {
        // The data is cast to bool, so any non-null PanelData must carry one.
        openCompound = panelData != null && (bool)panelData.data;
    }

    protected override void OnShowPanel()
    {
        // tabGroup.value keeps the previously selected tab, so reopening without the flag returns
        // to it.
        tabGroup.Change(openCompound ? CompoundTab : tabGroup.value);
        UpdateRedPoint();
    }

    private bool CheckTab(int index)
    {
        if (index == CompoundTab)
        {
            // The compound tab can be chosen only when the Bag_Compose module reports
            // OpenFlag.Open.
            return BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Bag_Compose, true) == OpenFlag.Open;
        }
        return true;
    }

    private void OnTabChange(int index)
    {
        // Clearing first makes both Selected properties return null, so the new tab starts at its
        // first row instead of reusing an index from the old tab.
        listData.Clear();
        UpdateList();
    }

    /// <summary>
    /// 重新取当前页的数据，尽量保持原来的选中项
    /// </summary>
    public void UpdateList()
    {
        var bagDataMgr = PureSingleton<UIBagDataMgr>.instance;
        // Read before listData is cleared, so the same entry can be found again after the rebuild.
        GoodsSVo goods = SelectedGoods;
        ItemCfg recipe = SelectedRecipe;
        listData.Clear();
        int index;
        if (tabGroup.value == CompoundTab)
        {
            List<ItemCfg> recipes = ItemCfgHelper.instance.SynItemsList;
            // The list is passed by ref, and the order it holds afterwards is the order the rows
            // show.
            bagDataMgr.GetCanSynthesisNum(ref recipes);
            recipes.ForEach(a => listData.Add(a));
            index = recipe == null ? 0 : recipes.IndexOf(recipe);
        }
        else
        {
            bagDataMgr.GetListByType((EUIGoodsType)tabGroup.value).ForEach(a => listData.Add(a));
            index = goods == null ? 0 : bagDataMgr.GetBagLibliryIndex(goods);
        }
        listView.UpdateList(listData);
        // A lost selection (index -1, e.g. the old recipe is no longer listed) falls back to the
        // first row.
        Select(index < 0 ? 0 : index);
    }

    public void Select(int index)
    {
        selectedIndex = index;
        listView.SetSelected(index);
        // With an empty list selectedIndex still becomes 0, but both Selected properties return
        // null, so the details view is hidden before it is read.
        empty.SetActive(listData.Count == 0);
        if (listData.Count == 0)
        {
            detailsView.HideView();
            return;
        }
        detailsView.ShowView();
        if (SelectedGoods != null)
        {
            detailsView.ShowGoods(SelectedGoods);
        }
        else
        {
            detailsView.ShowRecipe(SelectedRecipe);
        }
    }

    public void UpdateRedPoint()
    {
        compoundRedPoint.SetActive(PureSingleton<UIBagDataMgr>.instance.GetBagRedPoint() > 0);
    }
}
