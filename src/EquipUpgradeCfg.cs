/// <summary>
/// 装备强化配置
/// </summary>
public class EquipUpgradeCfg : ICfg
{
    public int id;

    /// <summary>
    /// The key is id as text, which BaseCfgHelper uses to index the row.
    /// </summary>
    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
