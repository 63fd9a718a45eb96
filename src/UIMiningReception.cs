/// <summary>
/// 挖矿模块的回复和推送：更新 UIMiningDataMgr，再发消息给挖矿界面。
/// 结果不是成功时只提示错误，数据不变。
/// </summary>
public class UIMiningReception : NetBaseReception<UIMiningReception>, INetReception
{
    /// <summary>
    /// Each case parses json into the reply type for its command. On a non-success result it shows
    /// the tip and leaves UIMiningDataMgr unchanged. Otherwise it updates the manager first and
    /// then posts the message, so listeners read data that is already current.
    /// </summary>
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        // 登录拉取初始数据时等待框留着；推送（10000 以上）不关等待框
        if (!GameInitRequest.isGettingData && !GameInitRequest.isInitRequest && mCmd < 10000)
        {
            UIWaiting.Hide();
        }
        UIMiningDataMgr dataMgr = PureSingleton<UIMiningDataMgr>.instance;
        // A command with no case does nothing more; the waiting box has already been handled
        // above.
        switch ((MiningCmd)mCmd)
        {
            case MiningCmd.GET_MINING_INFO:
                {
                    UIMiningNetVo.GetMiningInfoSVo data = Util.ToObject<UIMiningNetVo.GetMiningInfoSVo>(json);
                    if (data.result == EResultCode.Success)
                    {
                        dataMgr.SetData(data);
                    }
                    else
                    {
                        NetResultCode.TipResult(data.result);
                    }
                    // 登录时这条回复计入初始数据（失败也要计入，否则登录停住）；之后是主城挖矿按钮的回复
                    if (GameInitRequest.isGettingData)
                    {
                        GameInitRequest.ReceptionData();
                    }
                    else if (data.result == EResultCode.Success)
                    {
                        // The Mining panel opens only after a successful reply outside the login
                        // data fetch, so a failed click from the main city shows just the tip.
                        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Mining);
                    }
                }
                break;
            case MiningCmd.MINING:
                {
                    UIMiningNetVo.MiningSVo data = Util.ToObject<UIMiningNetVo.MiningSVo>(json);
                    if (data.result != EResultCode.Success)
                    {
                        NetResultCode.TipResult(data.result);
                        return;
                    }
                    // The message carries index and finishTime, so listeners get the new timer
                    // without reading the manager.
                    dataMgr.SetFinishTime(data.index, data.finishTime);
                    MessageCenter.PostMessage(EMessage.Mining, data.index, data.finishTime);
                }
                break;
            case MiningCmd.CANCEL_MINIG:
                {
                    CommonResult data = Util.ToObject<CommonResult>(json);
                    if (data.result != EResultCode.Success)
                    {
                        NetResultCode.TipResult(data.result);
                        return;
                    }
                    dataMgr.CancelDigging();
                    MessageCenter.PostMessage(EMessage.Mining_Cancel);
                }
                break;
            case MiningCmd.BUY_MINING_BOMB:
            case MiningCmd.BUY_MINING_POWER:
                {
                    // 炸弹和体力由背包的数量推送送到
                    CommonResult data = Util.ToObject<CommonResult>(json);
                    if (data.result != EResultCode.Success)
                    {
                        NetResultCode.TipResult(data.result);
                    }
                }
                break;
            case MiningCmd.RESET_MINING:
                {
                    UIMiningNetVo.ResetMiningSVo data = Util.ToObject<UIMiningNetVo.ResetMiningSVo>(json);
                    if (data.result != EResultCode.Success)
                    {
                        NetResultCode.TipResult(data.result);
                        return;
                    }
                    // The reset reply carries the whole new element set, which replaces the old
                    // one before Mining_Reset is posted.
                    dataMgr.SetElements(data.elements);
                    MessageCenter.PostMessage(EMessage.Mining_Reset);
                }
                break;
            // All four commands share MiningRewardSVo. SetGet marks the cell at index and
            // AddElements merges addItems. Only GET_MINING_REWARD posts Mining_GetReward; the
            // other three, including PUSH_KILLED_BOSS, post Mining_AttackBoss with the same
            // arguments.
            case MiningCmd.ATTACK_BOSS:
            case MiningCmd.EXPLODE_BOSS:
            case MiningCmd.PUSH_KILLED_BOSS:
            case MiningCmd.GET_MINING_REWARD:
                {
                    UIMiningNetVo.MiningRewardSVo data = Util.ToObject<UIMiningNetVo.MiningRewardSVo>(json);
                    if (data.result != EResultCode.Success)
                    {
                        NetResultCode.TipResult(data.result);
                        return;
                    }
                    dataMgr.SetGet(data.index);
                    dataMgr.AddElements(data.addItems);
                    MessageCenter.PostMessage((MiningCmd)mCmd == MiningCmd.GET_MINING_REWARD ? EMessage.Mining_GetReward : EMessage.Mining_AttackBoss, data.index, data.addItems);
                }
                break;
            // Starting a sweep and buying one both answer with the full sweep list. SetSweeps
            // stores that list, which the project panel reloads through RefreshData.
            case MiningCmd.SWEEP_MINING:
            case MiningCmd.BUY_MINING_SWEEP:
                {
                    UIMiningNetVo.SweepMiningSVo data = Util.ToObject<UIMiningNetVo.SweepMiningSVo>(json);
                    if (data.result != EResultCode.Success)
                    {
                        NetResultCode.TipResult(data.result);
                        return;
                    }
                    dataMgr.SetSweeps(data.sweeps);
                    MessageCenter.PostMessage(EMessage.Mining_Sweep);
                }
                break;
            case MiningCmd.GET_SWEEP_REWARD:
                {
                    // 奖励由背包推送送到；领过的扫荡由扫荡界面从列表中移除
                    CommonResult data = Util.ToObject<CommonResult>(json);
                    if (data.result != EResultCode.Success)
                    {
                        NetResultCode.TipResult(data.result);
                        return;
                    }
                    // The message has no payload; the row to remove is the one the sweep item
                    // stored in the project panel's SendingItem before sending the request.
                    MessageCenter.PostMessage(EMessage.Mining_GetSweepReward);
                }
                break;
        }
    }
}
