/// <summary>
/// 运营活动数据
/// </summary>
public class UIOperateDataMgr : PureSingleton<UIOperateDataMgr>, IDispose
{
    /// <summary>
    /// 七日活动信息（收到前是未领取）
    /// </summary>
    public SevenActivityVo sevenVo = new SevenActivityVo();

    /// <summary>
    /// 玩家在主城点了运营活动：七日活动的回复到了要打开七日活动界面
    /// </summary>
    public bool isOpenSeven;

    /// <summary>
    /// Registering with DisposeDataMgr is what lets Dispose reset this data.
    /// </summary>
    public UIOperateDataMgr()
    {
        PureSingleton<DisposeDataMgr>.instance.Add(this);
    }

    /// <summary>
    /// Returns both fields to their initial state: an empty SevenActivityVo and isOpenSeven
    /// cleared.
    /// </summary>
    public void Dispose()
    {
        sevenVo = new SevenActivityVo();
        isOpenSeven = false;
    }
}
