/*
 * Builds the head and title lists from the config tables each time the panel is shown, reusing
 * item objects from earlier shows and adding only the missing ones. Each list keeps its selection
 * in a property (IconOnSelect, TitleOnSelect). Click handlers update these through
 * UISettingIconItem.Select, which moves the highlight from the old item to the new one.
 * isChangeHead and both selection properties are public so the chosen tab and items can be read.
 */
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

/// <summary>
/// 更换头像和称号：两个页签（头像、称号），各一列可选项。当前的头像、称号打开时预先选中；
/// 称号可以不选（再点一次取消）。确定、关闭由逻辑类处理。
/// </summary>
public class UISettingChangeIconPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnChange;
    public UIEventListener.VoidDelegate OnClose;

    /// <summary>
    /// true：头像页签；false：称号页签
    /// </summary>
    public bool isChangeHead = true;

    private List<UISettingIconItem<HeadIconCfg>> headItems = new List<UISettingIconItem<HeadIconCfg>>();
    private List<UISettingIconItem<TitleIconCfg>> titleItems = new List<UISettingIconItem<TitleIconCfg>>();

    private UIGrid HeadGrid;
    private UIGrid TitleGrid;
    private UIGroup tabGroup;

    public UISettingIconItem<HeadIconCfg> IconOnSelect { get; private set; }
    public UISettingIconItem<TitleIconCfg> TitleOnSelect { get; private set; }

    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.Secondary;
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
    }

    protected override void OnBindPanelElements()
    {
        HeadGrid = GameObjectUtil.FindChildComponent<UIGrid>(transform, "HeadPanel/Grid");
        TitleGrid = GameObjectUtil.FindChildComponent<UIGrid>(transform, "TitlePanel/Grid");
        List<GameObject> tabs = new List<GameObject>();
        tabs.Add(GameObjectUtil.FindChildGO(transform, "Tabs/HeadTab"));
        tabs.Add(GameObjectUtil.FindChildGO(transform, "Tabs/TitleTab"));
        tabGroup = new UIGroup(tabs, OnTabChange);
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "ChangeBtn")).onClick = OnChange;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CloseBtn")).onClick = OnClose;
    }

    protected override void OnShowPanel()
    {
        List<HeadIconCfg> heads = BaseCfgHelper<HeadIconCfgHelper, HeadIconCfg>.instance.GetAllCfg();
        GameObject prefab = AssetMgr.LoadUIPrefab("UI_Setting/PART_SettingHead");
        // The loop starts at the current item count, so a second show only creates objects for
        // configs added since then. The loop below updates every item in the config range.
        for (int i = headItems.Count; i < heads.Count; i++)
        {
            GameObject go = GameObjectUtil.AddChild(HeadGrid.gameObject, prefab);
            UISettingIconItem<HeadIconCfg> item = new UISettingIconItem<HeadIconCfg>(go);
            // item is declared inside the loop, so each handler captures its own item.
            MyEventListener.Get(go).onClick = delegate
            {
                IconOnSelect = UISettingIconItem<HeadIconCfg>.Select(IconOnSelect, item);
            };
            headItems.Add(item);
        }
        UISettingIconItem<HeadIconCfg> current = null;
        for (int i = 0; i < heads.Count; i++)
        {
            headItems[i].UpdateItem(heads[i], AssetMgr.LoadIcon(heads[i].icon));
            // Every highlight is cleared first, so the single Select call after the loop leaves
            // only the matched head selected.
            headItems[i].IsSelect = false;
            if (heads[i].icon == PlayerData.playerVo.icon)
            {
                current = headItems[i];
            }
        }
        // If no config matches the player's icon, the first head is preselected. With no heads at
        // all, current stays null and nothing is selected.
        if (current == null && headItems.Count > 0)
        {
            current = headItems[0];
        }
        IconOnSelect = UISettingIconItem<HeadIconCfg>.Select(null, current);
        HeadGrid.repositionNow = true;

        List<TitleIconCfg> titles = BaseCfgHelper<TitleIconCfgHelper, TitleIconCfg>.instance.GetAllCfg();
        prefab = AssetMgr.LoadUIPrefab("UI_Setting/PART_SettingTitle");
        for (int i = titleItems.Count; i < titles.Count; i++)
        {
            GameObject go = GameObjectUtil.AddChild(TitleGrid.gameObject, prefab);
            UISettingIconItem<TitleIconCfg> item = new UISettingIconItem<TitleIconCfg>(go);
            // 再点一次选中的称号取消选择
            MyEventListener.Get(go).onClick = delegate
            {
                // Clicking the selected title passes null, so Select clears it and TitleOnSelect
                // becomes null. Clicking any other title moves the highlight to it.
                TitleOnSelect = UISettingIconItem<TitleIconCfg>.Select(TitleOnSelect, TitleOnSelect == item ? null : item);
            };
            titleItems.Add(item);
        }
        TitleOnSelect = null;
        for (int i = 0; i < titles.Count; i++)
        {
            titleItems[i].UpdateItem(titles[i], AssetMgr.LoadTexture(titles[i].icon));
            // A title is preselected only if its icon equals the player's title. If none match,
            // TitleOnSelect stays null.
            titleItems[i].IsSelect = titles[i].icon == PlayerData.playerVo.title;
            if (titleItems[i].IsSelect)
            {
                TitleOnSelect = titleItems[i];
            }
        }
        TitleGrid.repositionNow = true;

        // Resets the tab group to index 0, which OnTabChange maps to the head list.
        tabGroup.Change(0);
    }

    private void OnTabChange(int index)
    {
        // Index 0 is the head tab and any other index is the title tab. Only the matching grid is
        // shown.
        isChangeHead = index == 0;
        HeadGrid.gameObject.SetActive(isChangeHead);
        TitleGrid.gameObject.SetActive(!isChangeHead);
    }
}
