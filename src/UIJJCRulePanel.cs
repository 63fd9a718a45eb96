/*
 * Lists the dan tiers with a row of tier buttons and a row of sub-tier buttons. For the selected
 * pair it shows the tier's icon, name and season rewards. Both button groups call OnDanChange,
 * which reads both groups' current values, so a click in either group recomputes the whole view.
 * On show, the player's current dan from UIJJCDataMgr preselects both groups; on hide, the reward
 * slots are disposed.
 */
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

/// <summary>
/// 段位等级列表
/// </summary>
public class UIJJCRulePanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnClose;

    //父按钮
    UIGroup DanGroup;
    //子按钮
    UIGroup ChildDanGroup;
    GameObject ChildDanGrid;
    //当前段位名称
    UILabel ThisduanweiName;
    //当前段位图片
    UISprite ThisDuanwei;
    //当前段位下的物品
    List<UIBagItem> bagItems = new List<UIBagItem>();
    //文本滑动条

    UIScrollView RulePanel;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        ThisDuanwei = GameObjectUtil.FindChildComponent<UISprite>(transform, "duanweiPanel/MyRecode/ThisDuanwei");
        ThisduanweiName = GameObjectUtil.FindChildComponent<UILabel>(transform, "duanweiPanel/MyRecode/ThisduanweiName");
        Transform tran;
        tran = transform.Find("duanweiPanel/MyRecode/Grid");
        int count = tran.childCount;
        // Slots are looked up by the names PART_Item0, PART_Item1 and so on, one per child of the
        // grid, so the children must use those names.
        for (int i = 0; i < count; i++)
        {
            bagItems.Add(new UIBagItem(GameObjectUtil.FindChildGO(tran, "PART_Item" + i)));
        }
        tran = transform.Find("duanweiPanel/duanwei/Grid");
        List<GameObject> buttons = new List<GameObject>();
        count = tran.childCount;
        for (int i = 0; i < count; i++)
        {
            buttons.Add(GameObjectUtil.FindChildGO(tran, "duanwei" + i));
        }
        DanGroup = new UIGroup(buttons, OnDanChange);
        ChildDanGrid = GameObjectUtil.FindChildGO(transform, "duanweiPanel/MyRecode/TapBtn");

        tran = transform.Find("duanweiPanel/MyRecode/TapBtn/Grid");
        buttons = new List<GameObject>();
        count = tran.childCount;
        for (int i = 0; i < count; i++)
        {
            buttons.Add(GameObjectUtil.FindChildGO(tran, "btn" + i));
        }
        ChildDanGroup = new UIGroup(buttons, OnDanChange);

        RulePanel = GameObjectUtil.FindChildComponent<UIScrollView>(transform, "RulePanel");

    }

    private void OnDanChange(int index)
    {
        // Group values start at 0, while EDan and danChildType start at 1, hence the +1; for
        // example, the third tier button (value 2) maps to EDan 3.
        List<DanCfg> danCfgs = BaseCfgHelper<DanCfgHelper, DanCfg>.instance.GetDanType((EDan)(DanGroup.value + 1));
        ChildDanGrid.SetActive(danCfgs.Count > 1);
        // A tier with exactly one config ignores the sub-tier group. Otherwise the selected
        // sub-tier button picks the entry.
        DanCfg danCfg = danCfgs.Count == 1 ? danCfgs[0] : danCfgs.Find(a => { return a.danChildType == ChildDanGroup.value + 1; });
        ThisDuanwei.spriteName = danCfg.icon;
        ThisduanweiName.text = danCfg.name;
        // 段位奖励
        SeasonRewardCfg seasonRewardCfg = BaseCfgHelper<SeasonRewardCfgHelper, SeasonRewardCfg>.instance.GetCfg(danCfg.id);
        int count = seasonRewardCfg.items.Count;
        for (int i = 0; i < count; i++)
        {
            // Rewards beyond the number of slots are dropped.
            if (i >= bagItems.Count)
            {
                break;
            }
            bagItems[i].UpdateItem(seasonRewardCfg.items[i]);
        }
        // The reward card, if any, takes the slot right after the items, such as slot 3 after
        // three items. It is skipped when the items already fill every slot.
        if (seasonRewardCfg.cardId != 0 && count < bagItems.Count)
        {
            bagItems[count].UpdateCard(seasonRewardCfg.cardId, seasonRewardCfg.star);
        }
        // Hides every slot from the first unused one onward; for example, 3 items plus a card in 6
        // slots hide slots 4 and 5.
        int cardindex = seasonRewardCfg.cardId != 0 ? count + 1 : count;
        count = bagItems.Count;
        for (int i = cardindex; i < count; i++)//隐藏剩余不需要的格子
        {
            bagItems[i].go.SetActive(false);
        }
    }

    protected override void OnShowPanel()
    {
        DanCfg danCfg = BaseCfgHelper<DanCfgHelper, DanCfg>.instance.GetCfg(PureSingleton<UIJJCDataMgr>.instance.JJCInfoVo.myDan);
        // danType and danChildType start at 1, so 1 is subtracted to get each group's button
        // index.
        DanGroup.Change((int)danCfg.danType - 1);
        ChildDanGroup.Change(danCfg.danChildType - 1);
        ScrollViewUtil.ResetPositionToTop(RulePanel);
    }
    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "ClosedBtn")).onClick = OnClose;
    }

    protected override void OnHidePanel()
    {
        if (bagItems != null)
        {
            bagItems.ForEach(item => { item.Dispose(); });
        }
        base.OnHidePanel();
        Resources.UnloadUnusedAssets();
    }
}
