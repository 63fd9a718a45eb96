/// <summary>
/// 宝箱类型配置
/// </summary>
public class TreasureTypeCfg : ICfg
{
    public int id;
    public int costDiamonds;

    public string GetKey()
    {
        // Keyed by id as a decimal string; Init does nothing.
        return id.ToString();
    }

    public void Init()
    {
    }
}
