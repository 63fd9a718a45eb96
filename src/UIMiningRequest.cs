/// <summary>
/// 挖矿请求（ENetModule.MINING），回复由 UIMiningReception 处理。
/// Mining 和 CancelMining 不显示等待框，由调用方显示。
/// </summary>
public class UIMiningRequest
{
    /// <summary>
    /// 获取矿区信息；登录时计入初始数据，之后的回复打开挖矿界面
    /// </summary>
    public static void GetMiningInfo()
    {
        // The waiting box shown here is closed by UIMiningReception, which hides it for every
        // reply below 10000 once login is over.
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.MINING, (int)MiningCmd.GET_MINING_INFO);
    }

    /// <summary>
    /// 挖一个矿格；useBomb 为 true 时用炸弹（正在挖的矿格马上挖完）
    /// </summary>
    public static void Mining(int index, bool useBomb)
    {
        UIMiningNetVo.MiningCVo vo = new UIMiningNetVo.MiningCVo();
        vo.index = index;
        vo.useBomb = useBomb;
        // No waiting box is shown here, so the caller must show and rely on the reception to hide
        // it.
        GameSocket.SendMessage(ENetModule.MINING, (int)MiningCmd.MINING, vo);
    }

    public static void CancelMining()
    {
        GameSocket.SendMessage(ENetModule.MINING, (int)MiningCmd.CANCEL_MINIG);
    }

    public static void BuyMiningBomb(int num)
    {
        UIWaiting.Show();
        UIMiningNetVo.BuyMiningBombCVo vo = new UIMiningNetVo.BuyMiningBombCVo();
        vo.num = num;
        // num is the quantity to buy; on success the reply only confirms, and the new bomb count
        // arrives through the bag's item push.
        GameSocket.SendMessage(ENetModule.MINING, (int)MiningCmd.BUY_MINING_BOMB, vo);
    }

    public static void ResetMining()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.MINING, (int)MiningCmd.RESET_MINING);
    }

    /// <summary>
    /// AttackBoss and ExplodeBoss send the same IndexCVo, and their replies take the shared
    /// MiningRewardSVo path that posts Mining_AttackBoss.
    /// </summary>
    public static void AttackBoss(int index)
    {
        UIWaiting.Show();
        UIMiningNetVo.IndexCVo vo = new UIMiningNetVo.IndexCVo();
        vo.index = index;
        GameSocket.SendMessage(ENetModule.MINING, (int)MiningCmd.ATTACK_BOSS, vo);
    }

    public static void ExplodeBoss(int index)
    {
        UIWaiting.Show();
        UIMiningNetVo.IndexCVo vo = new UIMiningNetVo.IndexCVo();
        vo.index = index;
        GameSocket.SendMessage(ENetModule.MINING, (int)MiningCmd.EXPLODE_BOSS, vo);
    }

    public static void SweepMining()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.MINING, (int)MiningCmd.SWEEP_MINING);
    }

    /// <summary>
    /// id is MiningSweepVo.id; UIMiningSweepItem sets the panel's SendingItem before calling, so
    /// the reply can be matched to a row.
    /// </summary>
    public static void GetSweepReward(int id)
    {
        UIWaiting.Show();
        UIMiningNetVo.GetSweepRewardCVo vo = new UIMiningNetVo.GetSweepRewardCVo();
        vo.id = id;
        GameSocket.SendMessage(ENetModule.MINING, (int)MiningCmd.GET_SWEEP_REWARD, vo);
    }

    /// <summary>
    /// 挖矿计时结束后领取该矿格的奖励
    /// </summary>
    public static void GetMiningReward(int index)
    {
        UIWaiting.Show();
        UIMiningNetVo.IndexCVo vo = new UIMiningNetVo.IndexCVo();
        vo.index = index;
        GameSocket.SendMessage(ENetModule.MINING, (int)MiningCmd.GET_MINING_REWARD, vo);
    }

    /// <summary>
    /// Reached from UIMiningUtil.BuyPower after the player confirms the diamond cost.
    /// </summary>
    public static void BuyPower()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.MINING, (int)MiningCmd.BUY_MINING_POWER);
    }
}
