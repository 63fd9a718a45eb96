/// <summary>
/// 奖励弹窗（EPanelID.GetReward）：显示一次奖励得到的道具和卡牌
/// </summary>
public class UIGetRewardMgr : PureSingleton<UIGetRewardMgr>
{
    public void ShowReward(RewardResultVo reward)
    {
        // Sends the whole RewardResultVo as panel data in one Open_View message.
        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.GetReward, new UIFramework.PanelData(reward));
    }
}
