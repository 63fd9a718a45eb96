/// <summary>
/// 系统公告（滚动横幅）配置
/// </summary>
public class NoticeCfg : ICfg
{
    public int id;
    /// <summary>
    /// 横幅上滚动的次数
    /// </summary>
    public int loopTime;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
