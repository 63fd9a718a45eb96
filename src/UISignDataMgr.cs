/// <summary>
/// 签到、首充数据
/// </summary>
public class UISignDataMgr : PureSingleton<UISignDataMgr>, IDispose
{
    /// <summary>
    /// 首充状态：2 为奖励已领取（主城不再显示首充按钮）
    /// </summary>
    public int FirstChargeStatus;

    public UISignDataMgr()
    {
        PureSingleton<DisposeDataMgr>.instance.Add(this);
    }

    /// <summary>
    /// 保存首充状态，发 RedPoint_FirstTopup_Check 让主城重新检查首充按钮
    /// </summary>
    public void SetFirstChargeStatus(int status)
    {
        FirstChargeStatus = status;
        MessageCenter.PostMessage(EMessage.RedPoint_FirstTopup_Check);
    }

    public void Dispose()
    {
        FirstChargeStatus = 0;
    }
}
