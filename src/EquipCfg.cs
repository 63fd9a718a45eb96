/// <summary>
/// 装备配置
/// </summary>
public class EquipCfg : ICfg
{
    public int id;
    /// <summary>
    /// Read by Equipment.slot to tell which slot an item takes.
    /// </summary>
    public EEquipSlot slot;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
