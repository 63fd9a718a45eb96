/// <summary>
/// Subscribes the record panel to the reward message posted by UIJJCRankDataMgr.GetReward and to
/// the time-removal message. RemoveObserver unsubscribes both with the same handlers.
/// </summary>
public class UIJJCRecodeLogic : UIBaseLogic<UIJJCRecodePanel>
{
    protected override void InitPanel()
    {
        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage(EMessage.JJC_Recode_Reward, panel.RefreshPaiZi);
            MessageCenter.AddMessage(EMessage.JJC_Recode_Time_Remove, panel.RemoveTimeChange);
        };
        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.JJC_Recode_Reward, panel.RefreshPaiZi);
            MessageCenter.RemoveMessage(EMessage.JJC_Recode_Time_Remove, panel.RemoveTimeChange);
        };
    }
}
