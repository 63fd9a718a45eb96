/// <summary>
/// Wires the ranking panel's button callbacks and its message subscriptions. The buttons open other
/// views or send arena requests. AddObserver and RemoveObserver attach the panel's Updata and
/// RefreshFightTimes to the refresh messages posted by the data manager and the reception handler.
/// </summary>
public class UIJJCRankingLogic : UIBaseLogic<UIJJCRankingPanel>
{
    protected override void InitPanel()
    {
        panel.OnShop = (go) =>
        {
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Shop, new UIFramework.PanelData(UIShopTap.Tactics));
        };
        panel.OnRefresh = (go) =>
        {
            UIJJCRankRequest.GetRankArenaInfo();
        };
        panel.OnAddTimes = (go) =>
        {
            // The price comes from the config entry for the next purchase, buyCounts + 1; after
            // two buys that is entry 3. Its battleCounts field is used as the diamond amount. On a
            // shortfall, no confirm dialog opens.
            if (UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, BaseCfgHelper<BuyCountCfgHelper, BuyCountCfg>.instance.GetCfg(PureSingleton<UIJJCRankDataMgr>.instance.JJCRankInfo.buyCounts + 1).battleCounts))
            {
                // The purchase request is sent only after the player confirms the two-button
                // dialog, which shows the same amount.
                UIDialog.ShowTwoBtn(Language.text("ui_jjcrank_buyFightTimes", BaseCfgHelper<BuyCountCfgHelper, BuyCountCfg>.instance.GetCfg(PureSingleton<UIJJCRankDataMgr>.instance.JJCRankInfo.buyCounts + 1).battleCounts), () =>
                {
                    UIJJCRankRequest.BuyBattleCounts();
                });
            }
        };
        panel.OnLogic = (go) =>
        {
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.JJCBattlefield);
        };
        panel.OnRule = (go) =>
        {
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.JJCRankingRule);
        };
        panel.OnSetTeam = (g) =>
        {
            // The battle type is set before PresetTeam opens, so that view opens with the
            // ranked-arena battle type already chosen.
            PureSingleton<UIPresetTeamMgr>.instance.battleType = battle.EBattleType.RANK_ARENA;
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.PresetTeam);
        };

        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage(EMessage.Refresh_JJCRanking, panel.Updata);
            MessageCenter.AddMessage(EMessage.Refresh_Rank_FightTimes, panel.RefreshFightTimes);
        };
        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.Refresh_JJCRanking, panel.Updata);
            MessageCenter.RemoveMessage(EMessage.Refresh_Rank_FightTimes, panel.RefreshFightTimes);
        };
    }
}
