/// <summary>
/// Buff 配置
/// </summary>
public class BuffCfg : ICfg
{
    public int id;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
