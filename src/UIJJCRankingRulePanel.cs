/*
 * Shows the ranking-arena reward rules for the player's current rank. It fills a text line with
 * myRank from UIJJCRankDataMgr and looks up the RankRewardCfg for that rank. It then shows one
 * UIBagItem per configured reward and hides any spare slots. The slots are built once at bind time
 * from the grid's children and reused on every show.
 */
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

public class UIJJCRankingRulePanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnClose;
    private RankRewardCfg cfg;
    private UILabel TuleLabel;
    private UIGrid grid;
    private List<UIBagItem> bagItems = new List<UIBagItem>();


    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        TuleLabel = GameObjectUtil.FindChildComponent<UILabel>(transform, "duanweiPanel/MyRecode/titt/Label");
        Transform itemTs = transform.Find("duanweiPanel/MyRecode/Grid");
        int itemCount = itemTs.childCount;
        // Slots are named from 1, PART_Item1 to PART_Item{count}, unlike the zero-based naming
        // used elsewhere.
        for (int i = 1; i <= itemCount; i++)
        {
            bagItems.Add(new UIBagItem(GameObjectUtil.FindChildGO(itemTs, "PART_Item" + i)));
        }

        grid = GameObjectUtil.FindChildComponent<UIGrid>(transform, "duanweiPanel/MyRecode/Grid");
    }

    protected override void OnShowPanel()
    {
        TuleLabel.text = Language.text("UI_JJC2_TuleSay", PureSingleton<UIJJCRankDataMgr>.instance.JJCRankInfo.myRank);
        cfg = BaseCfgHelper<RankRewardCfgHelper, RankRewardCfg>.instance.GetCfgByRank(PureSingleton<UIJJCRankDataMgr>.instance.JJCRankInfo.myRank);
        // With no config for the rank the method returns early, so the slots keep whatever they
        // showed last time.
        if (cfg == null)
        {
            OutLog.Log("RankRewardCfg Is Null", PureSingleton<UIJJCRankDataMgr>.instance.JJCRankInfo.myRank);
            return;
        }
        int rewardCount = cfg.items.Count;
        // Slots beyond the reward count are hidden. For example, with 5 slots and 3 rewards, slots
        // 0 to 2 are filled and shown while 3 and 4 are hidden.
        for (int i = 0; i < bagItems.Count; i++)
        {
            if (i < rewardCount)
            {
                bagItems[i].UpdateItem(cfg.items[i]);
                bagItems[i].go.SetActive(true);
            }
            else
            {
               bagItems[i].go.SetActive(false);
            }
        }
        // Reposition re-lays out the grid so that hidden slots leave no gaps.
        grid.Reposition();
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "ClosedBtn")).onClick = OnClose;
    }
}
