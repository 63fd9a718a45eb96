/*
 * Shows the ranked-arena list together with the player's medal count and remaining battles.
 * Everything is read from UIJJCRankDataMgr.JJCRankInfo, which must be set before the panel shows.
 * Updata rebuilds the loop grid and scrolls it to the player's row; it runs on show and on every
 * Refresh_JJCRanking. The data manager's isOnJJCRank is true from show until hide.
 */
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

/// <summary>
/// 竞技场排行数据面板
/// </summary>
public class UIJJCRankingPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnShop;
    public UIEventListener.VoidDelegate OnLogic;
    public UIEventListener.VoidDelegate OnRule;
    public UIEventListener.VoidDelegate OnAddTimes;
    public UIEventListener.VoidDelegate OnRefresh;
    public UIEventListener.VoidDelegate OnSetTeam;

    //竞技勋章数量
    UILabel MedalNum;
    //剩余挑战次数
    UILabel FightTimes;
    //挑战加号
    GameObject FightTimesAdd;

    LoopGrid<UIJJCRankingItem> rankGrid;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.First;
        m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
    }

    protected override void OnBindPanelElements()
    {
        MedalNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "Guide_JJC_MedalCount/Label");
        FightTimes = GameObjectUtil.FindChildComponent<UILabel>(transform, "FigTime/Label");
        FightTimesAdd = GameObjectUtil.FindChildGO(transform, "FigTime/AddBtn");


        rankGrid = new LoopGrid<UIJJCRankingItem>(GameObjectUtil.FindChildGO(transform, "Panel/Grid"), "UI_JJC/PART_PaimingPlayer"
            , GameObjectUtil.FindChildComponent<UIScrollView>(transform, "Panel"));
        rankGrid.parentPanel = this;
        rankGrid.SetGridMessage(200, 115, 1);
    }

    protected override void AddDelegate()
    {
        // onClick receives each delegate's value at this moment, so UIJJCRankingLogic must assign
        // these fields before AddDelegate runs; a field that is still null leaves its button
        // without a handler.
        MyEventListener.Get(transform.Find("Guide_JJC_ShopBtn").gameObject).onClick = OnShop;
        MyEventListener.Get(transform.Find("RecordBtn").gameObject).onClick = OnLogic;
        MyEventListener.Get(transform.Find("ExplainBtn").gameObject).onClick = OnRule;
        MyEventListener.Get(FightTimesAdd).onClick = OnAddTimes;
        MyEventListener.Get(transform.Find("RefreshBtn").gameObject).onClick = OnRefresh;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Guide_Fight_FightBtn")).onClick = OnSetTeam;

    }
    protected override void OnShowPanel()
    {
        FightTimes.text = Language.text("ui_ranking_num", PureSingleton<UIJJCRankDataMgr>.instance.JJCRankInfo.restBattleCount);
        MedalNum.text = PlayerData.playerVo.arenaMoney + "";
        Updata();
        PureSingleton<UIJJCRankDataMgr>.instance.isOnJJCRank = true;
    }

    public void Updata()
    {
        // FindIndex gives -1 when the player is not in the list.
        int myIndex = PureSingleton<UIJJCRankDataMgr>.instance.JJCRankInfo.roleList.FindIndex(a => a.playerId == PlayerData.playerVo.guid);
        // The add button appears only once no battles remain.
        FightTimesAdd.SetActive(PureSingleton<UIJJCRankDataMgr>.instance.JJCRankInfo.restBattleCount <= 0);
        List<object> datas = new List<object>();
        // A top-10 player sees only the first ten entries (fewer if the list is shorter), and
        // everyone else sees the whole list.
        if (PureSingleton<UIJJCRankDataMgr>.instance.JJCRankInfo.myRank <= 10)
        {
            for (int i = 0; i < 10 && i < PureSingleton<UIJJCRankDataMgr>.instance.JJCRankInfo.roleList.Count; i++)
            {
                datas.Add(PureSingleton<UIJJCRankDataMgr>.instance.JJCRankInfo.roleList[i]);
            }
        }
        else
        {
            PureSingleton<UIJJCRankDataMgr>.instance.JJCRankInfo.roleList.ForEach(a =>
            {
                datas.Add(a);
            });
        }

        rankGrid.ResetData(datas);

        // Keeps the scroll target at most four rows from the end of the full list. With 30 rows
        // and the player at index 28, the grid goes to index 26; a player missing from the list
        // keeps -1.
        if (myIndex > PureSingleton<UIJJCRankDataMgr>.instance.JJCRankInfo.roleList.Count - 4)
        {
            myIndex = PureSingleton<UIJJCRankDataMgr>.instance.JJCRankInfo.roleList.Count - 4;
        }
        // Scrolling waits one frame, so the grid has taken the new data before it is moved.
        TimerBaseManager<TimerManager>.instance.DoFrameOnce(1, new Handler(() =>
        {
            rankGrid.GotoIndex(myIndex);
        }));
        FightTimes.text = Language.text("ui_ranking_num", PureSingleton<UIJJCRankDataMgr>.instance.JJCRankInfo.restBattleCount);
        MedalNum.text = PlayerData.playerVo.arenaMoney + "";
    }

    public void RefreshFightTimes()
    {
        FightTimes.text = Language.text("ui_ranking_num", PureSingleton<UIJJCRankDataMgr>.instance.JJCRankInfo.restBattleCount);
        FightTimesAdd.SetActive(PureSingleton<UIJJCRankDataMgr>.instance.JJCRankInfo.restBattleCount <= 0);
    }

    protected override void OnHidePanel()
    {
        base.OnHidePanel();
        // The grid is disposed on every hide, and then Unity unloads assets that are no longer
        // referenced.
        if (rankGrid != null)
        {
            rankGrid.Dispose();
        }

        Resources.UnloadUnusedAssets();

        PureSingleton<UIJJCRankDataMgr>.instance.isOnJJCRank = false;
    }
}
