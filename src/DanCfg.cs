/// <summary>
/// 竞技场段位配置
/// </summary>
public class DanCfg : ICfg
{
    public int id;
    public EDan danType;
    /// <summary>
    /// 小段位，从 1 开始
    /// </summary>
    public int danChildType;
    /// <summary>
    /// 段位图标（sprite）
    /// </summary>
    public string icon;
    public string name;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
