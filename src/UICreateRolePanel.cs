/*
 * Role creation panel that shows one selectable head item for each head icon config. OnShowPanel
 * grows the item list to the config count, fills each item and selects the first. The OnSelect
 * property keeps at most one item marked by switching the old one off. The confirm and random
 * buttons call the OnCreate and OnRandom delegates that UICreateRoleLogic assigns.
 */
using UIFramework;
using System.Collections.Generic;
using UnityEngine;

public class UICreateRolePanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnCreate;

    List<UICreateRoleHeadItem> itemList = new List<UICreateRoleHeadItem>();
    public UICreateRoleHeadItem OnSelect
    {
        get
        {
            return onSelect;
        }
        set
        {
            // Ignoring the same item stops a repeated click from switching off its own marker.
            if (onSelect == value)
            {
                return;
            }
            if (onSelect != null)
            {
                // The old item's setter receives false, so it does not call back into this
                // property.
                onSelect.IsSelect = false;
            }
            onSelect = value;
        }
    }

    public UIEventListener.VoidDelegate OnRandom;

    private UICreateRoleHeadItem onSelect;

    private UIGrid itemGrid;

    private GameObject PART_PlayerHead;

    internal UIInput NameInput;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.None;
        m_PanelProperty.panelType = UIPanelType.First;
    }

    protected override void OnBindPanelElements()
    {
        itemGrid = GameObjectUtil.FindChildComponent<UIGrid>(transform, "ImagePanel/Grid");
        NameInput = GameObjectUtil.FindChildComponent<UIInput>(transform, "Anchor_Center/Down/Input");
    }

    protected override void OnShowPanel()
    {
        List<HeadIconCfg> list = BaseCfgHelper<HeadIconCfgHelper, HeadIconCfg>.instance.GetAllCfg();
        int count = list.Count;
        // Items are only ever added. For example, with 3 items and 5 configs, two items are
        // created and all five are updated; if there are fewer configs later, the extra items keep
        // their old data.
        for (int i = itemList.Count; i < count; i++)
        {
            CreateHeadItem();
        }
        for (int i = 0; i < count; i++)
        {
            itemList[i].UpdateItem(list[i]);
        }
        itemGrid.repositionNow = true;
        // This needs at least one config, or there is no item at index 0.
        itemList[0].IsSelect = true;
    }

    private void CreateHeadItem()
    {
        if (PART_PlayerHead == null)
        {
            // The prefab is loaded once and reused for every item.
            PART_PlayerHead = AssetMgr.LoadUIPrefab("UI_Login/PART_PlayerHead");
        }
        GameObject go = GameObjectUtil.AddChild(itemGrid.gameObject, PART_PlayerHead);
        itemList.Add(new UICreateRoleHeadItem(go, this));
    }

    protected override void AddDelegate()
    {
        // The delegate values are copied when this runs, so OnCreate and OnRandom must already be
        // set. Assigning them later does not reach the buttons.
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Anchor_Center/Down/ConfirmBtn")).onClick = OnCreate;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Anchor_Center/Down/RandomBtn")).onClick = OnRandom;
    }
}
