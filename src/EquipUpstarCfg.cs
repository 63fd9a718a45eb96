/// <summary>
/// 装备升星配置
/// </summary>
public class EquipUpstarCfg : ICfg
{
    public int id;

    /// <summary>
    /// Rows are found by GetCfg(id), which looks up id.ToString().
    /// </summary>
    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
