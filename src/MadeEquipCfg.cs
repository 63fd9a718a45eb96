/// <summary>
/// 装备打造配置
/// </summary>
public class MadeEquipCfg : ICfg
{
    public int id;

    /// <summary>
    /// Returns the id as decimal text, e.g. id 12 gives "12".
    /// </summary>
    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
