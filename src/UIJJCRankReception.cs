/// <summary>
/// Dispatches each ranked-arena server reply by command id. The JSON body is decoded into the
/// matching reply type and handed to UIJJCRankDataMgr, which stores it and posts UI messages. Most
/// cases first check the result code; on failure they show the code as a tip and return before any
/// state changes. The arena-info and ranking cases have no such check. FIGHT and SWEEP replies
/// carry no new counts, so after a success the client lowers its own remaining-battle count by one.
/// </summary>
public class UIJJCRankReception : NetBaseReception<UIJJCRankReception>,INetReception
{   
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        // The waiting overlay shown by each request is hidden here, unless
        // GameInitRequest.isInitRequest is set; in that case the overlay is left as it is.
        if (!GameInitRequest.isInitRequest)
        {
            UIWaiting.Hide();
        }
        switch ((EJJCRankCmd)mCmd)
        {
            case EJJCRankCmd.GET_RANKARENAINFO:
                {
                    UIJJCRankNetVo.RankArenaInfoSvo rankArenaInfoSvo = Util.ToObject<UIJJCRankNetVo.RankArenaInfoSvo>(json);
                    PureSingleton<UIJJCRankDataMgr>.instance.SetJJCRankInfoVo(rankArenaInfoSvo);
                    // While GameInitRequest.isGettingData is set, the arena info reply also calls
                    // GameInitRequest.ReceptionData after the data is stored.
                    if (GameInitRequest.isGettingData)
                    {
                        GameInitRequest.ReceptionData();
                    }
                }
                break;
            case EJJCRankCmd.GET_ROLE_INFO:
                {
                    UIJJCRankNetVo.GetRoleInfoSVo roleInfoSVo = Util.ToObject<UIJJCRankNetVo.GetRoleInfoSVo>(json);
                    if (roleInfoSVo.result != EResultCode.RESULT_OK)
                    {
                        NetResultCode.TipResult(roleInfoSVo.result);
                        return;
                    }
                    PureSingleton<UIJJCRankDataMgr>.instance.GetRoleInfo(roleInfoSVo);
                }
                break;
            case EJJCRankCmd.FIGHT:
                {
                    CommonResult commonResult = Util.ToObject<CommonResult>(json);
                    if (commonResult.result != EResultCode.RESULT_OK)
                    {
                        NetResultCode.TipResult(commonResult.result);
                        return;
                    }
                    // The battle type is stored on the preset-team manager before entering battle.
                    // The card list is read from UIJJCDataMgr.JJCInfoVo, so that data must already
                    // be loaded.
                    PureSingleton<UIPresetTeamMgr>.instance.battleType = battle.EBattleType.RANK_ARENA;
                    HBattleRequest.EnterBattleScene(PureSingleton<UIPresetTeamMgr>.instance.battleType, PureSingleton<UIJJCDataMgr>.instance.JJCInfoVo.cardIdList);
                    // Only a successful reply decrements the count; for example, 3 remaining
                    // becomes 2. Unlike SWEEP, no Refresh_Rank_FightTimes is posted here, so the
                    // count label changes only when something else redraws it.
                    PureSingleton<UIJJCRankDataMgr>.instance.JJCRankInfo.restBattleCount -= 1;
                }
                break;
            case EJJCRankCmd.SWEEP:
                {
                    CommonResult commonResult = Util.ToObject<CommonResult>(json);
                    if (commonResult.result != EResultCode.RESULT_OK)
                    {
                        NetResultCode.TipResult(commonResult.result);
                        return;
                    }
                    // Same one-step decrement as FIGHT, then the count label is refreshed and the
                    // record view is opened.
                    PureSingleton<UIJJCRankDataMgr>.instance.JJCRankInfo.restBattleCount -= 1;
                    MessageCenter.PostMessage(EMessage.Refresh_Rank_FightTimes);
                    MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.JJCRankRecode);
                }
                break;
            case EJJCRankCmd.GET_REWARD:
                {
                    UIJJCRankNetVo.GetRewardSVo getRewardSVo = Util.ToObject<UIJJCRankNetVo.GetRewardSVo>(json);
                    if (getRewardSVo.result != EResultCode.RESULT_OK)
                    {
                        NetResultCode.TipResult(getRewardSVo.result);
                        return;
                    }
                    PureSingleton<UIJJCRankDataMgr>.instance.GetReward(getRewardSVo);
                }
                break;
            case EJJCRankCmd.BUY_BATTLE_COUNTS:
                {
                    UIJJCRankNetVo.BuyBattleCountsSVo buyBattleCountsSVo = Util.ToObject<UIJJCRankNetVo.BuyBattleCountsSVo>(json);
                    if (buyBattleCountsSVo.result != EResultCode.RESULT_OK)
                    {
                        NetResultCode.TipResult(buyBattleCountsSVo.result);
                        return;
                    }
                    PureSingleton<UIJJCRankDataMgr>.instance.BuyBattleCounts(buyBattleCountsSVo);
                }
                break;
            case EJJCRankCmd.GET_ARENA_RANK:
                {
                    // No result check here: the decoded reply goes straight to SetRankingRank,
                    // which opens the JJCRank view.
                    UIJJCRankNetVo.GetArenaRankSVo getArenaRankSVo = Util.ToObject<UIJJCRankNetVo.GetArenaRankSVo>(json);
                    PureSingleton<UIJJCRankDataMgr>.instance.SetRankingRank(getArenaRankSVo);
                }
                break;
            case EJJCRankCmd.SHARE_BATTLE_VIDEO:
                {
                    CommonResult commonResult = Util.ToObject<CommonResult>(json);
                    if (commonResult.result != EResultCode.RESULT_OK)
                    {
                        NetResultCode.TipResult(commonResult.result);
                        return;
                    }
                    // The video id is read from clientJson, decoded as the same
                    // ShareBattleVideoCVo type that Share sends, rather than from the reply body.
                    UIJJCRankNetVo.ShareBattleVideoCVo shareBattleVideoCVo = Util.ToObject<UIJJCRankNetVo.ShareBattleVideoCVo>(clientJson);
                    PureSingleton<UIJJCRankDataMgr>.instance.ChangeBattleFieldState(shareBattleVideoCVo.videoId);
                    UIDialog.JustShowText("ui_jjc_shareSuccess");
                }
                break;


        }

    }
}
