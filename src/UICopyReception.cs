/*
 * Handles copy-feature replies. ProcessNetMessage hides the waiting overlay except during the
 * initial request sequence, then parses the reply text by command. On a failing result code it
 * shows a tip and stops before any state changes. Successful replies update the copy info held by
 * UICopyDataMgr, show rewards, open a panel or enter battle, and post Copy_On_Refresh_Branch where
 * the panel must redraw. clientJson holds the request that was sent, and it is read when the reply
 * lacks the id or index needed.
 */
using UnityEngine;
using TorleMex;
using battle;
using UIFramework;

public class UICopyReception : NetBaseReception<UICopyReception>, INetReception
{
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        // During GameInitRequest's sequence the overlay is left alone, and the GET_FUBEN_INFO case
        // reports back to GameInitRequest instead.
        if (!GameInitRequest.isInitRequest)
        {
            UIWaiting.Hide();
        }
        // Commands not listed here do nothing beyond the overlay step.
        switch ((ECopyCmd)mCmd)
        {
            #region 进入战斗
            case ECopyCmd.ENTER_FUBEN:
                OutLog.BattleLog(string.Format("-----返回：请求进入副本;EnterFuBenCVo:{0}", json));
                UICopyNetVo.EnterFubenSVo enterSVo = Util.ToObject<UICopyNetVo.EnterFubenSVo>(json);
                if (enterSVo.result != EResultCode.RC_SUCCEED)
                {
                    NetResultCode.TipResult(enterSVo.result);
                    return;
                }

                // If no info is stored, or the next chapter is not 1, the team preset panel opens.
                // When the next chapter is 1, the battle scene is entered directly with an empty
                // id list.
                if (PureSingleton<UICopyDataMgr>.instance.copyInfo != null && PureSingleton<UICopyDataMgr>.instance.copyInfo.nextPassMainId == 1)
                {
                    HBattleRequest.EnterBattleScene(EBattleType.Main, new System.Collections.Generic.List<long>());
                }
                else
                {
                    MessageCenter.PostMessage(EMessage.Open_View, EPanelID.PresetTeam);
                }
                break;
            #endregion

            #region 支线刷新
            case ECopyCmd.REFESH_BRANCH:
                UICopyNetVo.BranchRefeshSVo refreshSVo = Util.ToObject<UICopyNetVo.BranchRefeshSVo>(json);
                if (refreshSVo.result != EResultCode.RC_SUCCEED)
                {
                    NetResultCode.TipResult(refreshSVo.result);
                    return;
                }
                PureSingleton<UICopyDataMgr>.instance.RefreshBranch();
                break;
            #endregion

            #region 取得副本信息
            case ECopyCmd.GET_FUBEN_INFO:
                // This reply is stored without a result check.
                UICopyNetVo.FubenInfoSVo infoSVo = Util.ToObject<UICopyNetVo.FubenInfoSVo>(json);
                PureSingleton<UICopyDataMgr>.instance.SetCopyInfo(infoSVo);
                if (GameInitRequest.isInitRequest)
                {
                    GameInitRequest.Reception();
                }
                break;
            #endregion

            #region 副本扫荡
            case ECopyCmd.FUBEN_SWEEP:
                UICopyNetVo.FubenSweepSVo sweepSVo = Util.ToObject<UICopyNetVo.FubenSweepSVo>(json);
                if (sweepSVo.result != EResultCode.RC_SUCCEED)
                {
                    NetResultCode.TipResult(sweepSVo.result);
                    return;
                }
                PureSingleton<UIGetRewardMgr>.instance.ShowReward(sweepSVo.myReward);
                break;
            #endregion 

            #region 领取关卡奖励
            case ECopyCmd.GET_STAR_REWARD:
                UICopyNetVo.GetStarRewardSVo starRewardSVo = Util.ToObject<UICopyNetVo.GetStarRewardSVo>(json);
                if (starRewardSVo.result != EResultCode.RC_SUCCEED)
                {
                    NetResultCode.TipResult(starRewardSVo.result);
                    return;
                }
                PureSingleton<UIGetRewardMgr>.instance.ShowReward(starRewardSVo.resultVo);
                // The reply carries no reward index, so the index comes from the request that was
                // sent.
                UICopyNetVo.GetStarRewardCVo starRewardCVo = Util.ToObject<UICopyNetVo.GetStarRewardCVo>(clientJson);
                PureSingleton<UICopyDataMgr>.instance.SetStarRewrdIsGet(starRewardCVo.rewardIndex);
                break;
            #endregion

            #region 副本重置
            case ECopyCmd.RESET_FUBEN:
                CommonResult resetResult = Util.ToObject<CommonResult>(json);
                if (resetResult.result != EResultCode.RC_SUCCEED)
                {
                    NetResultCode.TipResult(resetResult.result);
                    return;
                }
                // The reset id also comes from the sent request. Removing it from finishedList
                // marks that copy as not finished, and the posted message lets UICopyLogic refresh
                // the panel.
                UICopyNetVo.ResetFubenCVo resetCVo = Util.ToObject<UICopyNetVo.ResetFubenCVo>(clientJson);

                PureSingleton<UICopyDataMgr>.instance.copyInfo.finishedList.Remove(resetCVo.fubenId);
                MessageCenter.PostMessage(EMessage.Copy_On_Refresh_Branch);
                break;
            #endregion

            #region 购买副本次数
            case ECopyCmd.BUY_FUBEN_COUNTS:
                UICopyNetVo.BuyFubenCountsSVo buyCountsSVo = Util.ToObject<UICopyNetVo.BuyFubenCountsSVo>(json);
                if (buyCountsSVo.result != EResultCode.RC_SUCCEED)
                {
                    NetResultCode.TipResult(buyCountsSVo.result);
                    return;
                }


                // The server's totals replace the local counts instead of adding to them; buyNum
                // then selects the next price row in buyCountDiamon.
                PureSingleton<UICopyDataMgr>.instance.copyInfo.buyNum = buyCountsSVo.currBuyFubenCounts;
                PureSingleton<UICopyDataMgr>.instance.copyInfo.canFinihsNum = buyCountsSVo.canFinishCounts;

                MessageCenter.PostMessage(EMessage.Copy_On_Refresh_Branch);
                break;
            #endregion BUY_FUBEN_COUNTS
        }
    }
}
