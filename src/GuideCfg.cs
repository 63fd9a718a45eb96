/// <summary>
/// 新手引导配置
/// </summary>
public class GuideCfg : ICfg
{
    public int id;

    /// <summary>
    /// Returns id as text, so id 12 gives the key 12.
    /// </summary>
    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
