/// <summary>
/// 活动数据
/// </summary>
public class UIActivityDataMgr : PureSingleton<UIActivityDataMgr>, IDispose
{
    /// <summary>
    /// 随机礼包（折扣活动）是否开启
    /// </summary>
    public bool RandomActivityOpen;

    public UIActivityDataMgr()
    {
        // Registers with DisposeDataMgr on first creation so that Dispose can reset the flag.
        PureSingleton<DisposeDataMgr>.instance.Add(this);
    }

    /// <summary>
    /// 随机礼包开关改变时发 Activity_OnRandomStateChange（主城据此显示折扣活动按钮）
    /// </summary>
    public void SetRandomActivityOpen(bool open)
    {
        RandomActivityOpen = open;
        // Posted on every call, even when the value is unchanged.
        MessageCenter.PostMessage(EMessage.Activity_OnRandomStateChange);
    }

    public void Dispose()
    {
        // Resets to closed without posting any message.
        RandomActivityOpen = false;
    }
}
