/// <summary>
/// 随机名字的姓和名，按语言分
/// </summary>
public class RandomNameCfg : ICfg
{
    public int id;
    public string firstName;
    public string secondName;
    public SettingInfo.Langulage language;

    /// <summary>
    /// Rows are keyed by id written as a decimal string.
    /// </summary>
    public string GetKey()
    {
        return id.ToString();
    }

    /// <summary>
    /// Nothing is derived after loading.
    /// </summary>
    public void Init()
    {
    }
}
