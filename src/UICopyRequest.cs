/*
 * Static senders for the copy module's server requests. Each shows the waiting indicator, builds a
 * request object when the command takes parameters, and sends it through GameSocket under
 * ENetModule.Copy with its ECopyCmd code. Enter and sweep requests are also written to the battle
 * log as JSON.
 */
using UnityEngine;

public class UICopyRequest
{
    /// <summary>
    /// 获取功能详细信息
    /// </summary>
    public static void GetCopyInfo()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.Copy, (int)ECopyCmd.GET_FUBEN_INFO, null, false);
    }

    /// <summary>
    /// 副本进入
    /// </summary>
    public static void EnterCopy(int levelId, battle.EBattleType type)
    {
        UIWaiting.Show();
        UICopyNetVo.EnterFuBenCVo vo = new UICopyNetVo.EnterFuBenCVo();
        vo.levelId = levelId;
        // The battle type sent here is the same one the callers store in UIPresetTeamMgr before
        // calling.
        vo.type = type;
        OutLog.BattleLog(string.Format("-----请求进入副本;EnterFuBenCVo:{0}", Util.ToJson(vo)));
        GameSocket.SendMessage(ENetModule.Copy, (int)ECopyCmd.ENTER_FUBEN, vo, false);
    }

    /// <summary>
    /// 扫荡
    /// </summary>
    public static void FubenSweep(int levelId)
    {
        UIWaiting.Show();
        UICopyNetVo.FubenSweepCVo vo = new UICopyNetVo.FubenSweepCVo();
        vo.levelId = levelId;
        OutLog.BattleLog(string.Format("-----扫荡技线;FubenSweepCVo:{0}", Util.ToJson(vo)));
        GameSocket.SendMessage(ENetModule.Copy, (int)ECopyCmd.FUBEN_SWEEP, vo, false);
    }

    /// <summary>
    /// 刷新支线
    /// </summary>
    public static void RefeshBranch()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.Copy, (int)ECopyCmd.REFESH_BRANCH, null, false);
    }

    /// <summary>
    /// 领取星级奖励
    /// </summary>
    public static void GetStarReward(int index)
    {
        UIWaiting.Show();
        UICopyNetVo.GetStarRewardCVo vo = new UICopyNetVo.GetStarRewardCVo();
        vo.rewardIndex = index;
        // Star reward and reset pass true as the last SendMessage argument, where every other
        // request passes false.
        GameSocket.SendMessage(ENetModule.Copy, (int)ECopyCmd.GET_STAR_REWARD, vo,true);
    }

    /// <summary>
    /// 购买挑战次数
    /// </summary>
    internal static void BuyCopy()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.Copy, (int)ECopyCmd.BUY_FUBEN_COUNTS, null, false);
    }

    /// <summary>
    /// 重置支线
    /// </summary>
    /// <param name="id">Identifier.</param>
    internal static void Reset(int id)
    {
        UIWaiting.Show();
        UICopyNetVo.ResetFubenCVo vo = new UICopyNetVo.ResetFubenCVo();
        vo.fubenId = id;
        GameSocket.SendMessage(ENetModule.Copy, (int)ECopyCmd.RESET_FUBEN, vo, true);
    }
}
