/// <summary>
/// 全局参数表的一行：参数名（WorldRule 的字段名）和值的文字
/// </summary>
public class WorldCfg : ICfg
{
    public string id;
    public string value;

    /// <summary>
    /// The key is the parameter name, which is matched against WorldRule field names.
    /// </summary>
    public string GetKey()
    {
        return id;
    }

    public void Init()
    {
    }
}
