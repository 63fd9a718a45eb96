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

    private UISettingHeadItem iconOnSelect;
    private UISettingTitleItem titleOnSelect;

    private List<UISettingHeadItem> headItems = new List<UISettingHeadItem>();
    private List<UISettingTitleItem> titleItems = new List<UISettingTitleItem>();

    private UIGrid HeadGrid;
    private UIGrid TitleGrid;
    private UIGroup tabGroup;

    public UISettingHeadItem IconOnSelect
    {
        get
        {
            return iconOnSelect;
        }
        set
        {
            if (iconOnSelect == value)
            {
                return;
            }
            UISettingHeadItem old = iconOnSelect;
            iconOnSelect = value;
            if (old != null)
            {
                old.IsSelect = false;
            }
        }
    }

    public UISettingTitleItem TitleOnSelect
    {
        get
        {
            return titleOnSelect;
        }
        set
        {
            if (titleOnSelect == value)
            {
                return;
            }
            UISettingTitleItem old = titleOnSelect;
            titleOnSelect = value;
            if (old != null && old.IsSelect)
            {
                old.IsSelect = false;
            }
        }
    }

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
        for (int i = headItems.Count; i < heads.Count; i++)
        {
            headItems.Add(new UISettingHeadItem(GameObjectUtil.AddChild(HeadGrid.gameObject, prefab), this));
        }
        UISettingHeadItem current = null;
        for (int i = 0; i < heads.Count; i++)
        {
            headItems[i].UpdateItem(heads[i]);
            headItems[i].IsSelect = false;
            if (heads[i].icon == PlayerData.playerVo.icon)
            {
                current = headItems[i];
            }
        }
        iconOnSelect = null;
        if (current == null && headItems.Count > 0)
        {
            current = headItems[0];
        }
        if (current != null)
        {
            current.IsSelect = true;
        }
        HeadGrid.repositionNow = true;

        List<TitleIconCfg> titles = BaseCfgHelper<TitleIconCfgHelper, TitleIconCfg>.instance.GetAllCfg();
        prefab = AssetMgr.LoadUIPrefab("UI_Setting/PART_SettingTitle");
        for (int i = titleItems.Count; i < titles.Count; i++)
        {
            titleItems.Add(new UISettingTitleItem(GameObjectUtil.AddChild(TitleGrid.gameObject, prefab), this));
        }
        titleOnSelect = null;
        for (int i = 0; i < titles.Count; i++)
        {
            titleItems[i].UpdateItem(titles[i]);
            titleItems[i].IsSelect = titles[i].icon == PlayerData.playerVo.title;
        }
        TitleGrid.repositionNow = true;

        tabGroup.Change(0);
    }

    private void OnTabChange(int index)
    {
        isChangeHead = index == 0;
        HeadGrid.gameObject.SetActive(isChangeHead);
        TitleGrid.gameObject.SetActive(!isChangeHead);
    }
}
