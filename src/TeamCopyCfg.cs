/// <summary>
/// 组队副本配置
/// </summary>
public class TeamCopyCfg : ICfg
{
    public int id;

    public string GetKey()
    {
        // Keyed by id as a decimal string; Init does nothing.
        return id.ToString();
    }

    public void Init()
    {
    }
}
