/// <summary>
/// 功能开启条件，id 是 ModuleType 的成员名
/// </summary>
public class ModuleOpenCfg : ICfg
{
    public string id;
    public int minLevel;
    public int minVipLevel;
    /// <summary>
    /// 超过这个等级关闭，0 表示不限
    /// </summary>
    public int maxLevel;

    public string GetKey()
    {
        return id;
    }

    public void Init()
    {
    }
}
