using UnityEngine;
using TorleMex;
using battle;
using UIFramework;

public class UICopyReception : NetBaseReception<UICopyReception>, INetReception
{
    /// <summary>
    /// Hides the waiting overlay for every reply except during the initial login batch.
    /// </summary>
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        if (!GameInitRequest.isInitRequest)
        {
            UIWaiting.Hide();
        }
        switch ((ECopyCmd)mCmd)
        {
            #region 进入战斗
            case ECopyCmd.ENTER_FUBEN:
                OutLog.BattleLog(string.Format("-----返回：请求进入副本;EnterFuBenCVo:{0}", json));
                UICopyNetVo.EnterFubenSVo vo1 = Util.ToObject<UICopyNetVo.EnterFubenSVo>(json);
                if (vo1.result != EResultCode.RC_SUCCEED)
                {
                    NetResultCode.TipResult(vo1.result);
                    return;
                }

                // The very first stage goes straight into battle with an empty team. Every later
                // stage opens team setup first.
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
                UICopyNetVo.BranchRefeshSVo vo2 = Util.ToObject<UICopyNetVo.BranchRefeshSVo>(json);
                if (vo2.result != EResultCode.RC_SUCCEED)
                {
                    NetResultCode.TipResult(vo2.result);
                    return;
                }
                PureSingleton<UICopyDataMgr>.instance.RefreshBranch();
                break;
            #endregion

            #region 取得副本信息
            // This case has no result check. During init, each reply advances the init sequence.
            case ECopyCmd.GET_FUBEN_INFO:
                UICopyNetVo.FubenInfoSVo vo3 = Util.ToObject<UICopyNetVo.FubenInfoSVo>(json);
                PureSingleton<UICopyDataMgr>.instance.SetCopyInfo(vo3);
                if (GameInitRequest.isInitRequest)
                {
                    GameInitRequest.Reception();
                }
                break;
            #endregion

            #region 副本扫荡
            case ECopyCmd.FUBEN_SWEEP:
                UICopyNetVo.FubenSweepSVo vo4 = Util.ToObject<UICopyNetVo.FubenSweepSVo>(json);
                if (vo4.result != EResultCode.RC_SUCCEED)
                {
                    NetResultCode.TipResult(vo4.result);
                    return;
                }
                var rewardMgr = PureSingleton<UIGetRewardMgr>.instance;
                rewardMgr.ShowReward(vo4.myReward);
                break;
            #endregion 

            #region 领取关卡奖励
            case ECopyCmd.GET_STAR_REWARD:
                UICopyNetVo.GetStarRewardSVo vo5 = Util.ToObject<UICopyNetVo.GetStarRewardSVo>(json);
                if (vo5.result != EResultCode.RC_SUCCEED)
                {
                    NetResultCode.TipResult(vo5.result);
                    return;
                }
                PureSingleton<UIGetRewardMgr>.instance.ShowReward(vo5.resultVo);
                // The reward index comes from the request the client sent, because the reply does
                // not carry it.
                UICopyNetVo.GetStarRewardCVo vo6 = Util.ToObject<UICopyNetVo.GetStarRewardCVo>(clientJson);
                PureSingleton<UICopyDataMgr>.instance.SetStarRewrdIsGet(vo6.rewardIndex);
                break;
            #endregion

            #region 副本重置
            case ECopyCmd.RESET_FUBEN:
                CommonResult vo8 = Util.ToObject<CommonResult>(json);
                if (vo8.result != EResultCode.RC_SUCCEED)
                {
                    NetResultCode.TipResult(vo8.result);
                    return;
                }
                // The reset id also comes from the client's request. Removing it from the finished
                // list makes that stage playable again.
                UICopyNetVo.ResetFubenCVo vo9 = Util.ToObject<UICopyNetVo.ResetFubenCVo>(clientJson);

                PureSingleton<UICopyDataMgr>.instance.copyInfo.finishedList.Remove(vo9.fubenId);
                MessageCenter.PostMessage(EMessage.Copy_On_Refresh_Branch);
                break;
            #endregion

            #region 购买副本次数
            case ECopyCmd.BUY_FUBEN_COUNTS:
                UICopyNetVo.BuyFubenCountsSVo vo12 = Util.ToObject<UICopyNetVo.BuyFubenCountsSVo>(json);
                if (vo12.result != EResultCode.RC_SUCCEED)
                {
                    NetResultCode.TipResult(vo12.result);
                    return;
                }


                // Takes the server's totals rather than incrementing locally, so the counts stay
                // in sync.
                PureSingleton<UICopyDataMgr>.instance.copyInfo.buyNum = vo12.currBuyFubenCounts;
                PureSingleton<UICopyDataMgr>.instance.copyInfo.canFinihsNum = vo12.canFinishCounts;

                MessageCenter.PostMessage(EMessage.Copy_On_Refresh_Branch);
                break;
            #endregion BUY_FUBEN_COUNTS
        }
    }
}
