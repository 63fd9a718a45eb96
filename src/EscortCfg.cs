/// <summary>
/// 护送车辆配置
/// </summary>
public class EscortCfg : ICfg
{
    public int id;
    public string CarName;
    /// <summary>
    /// Cost in diamonds for this vehicle, read as a whole number.
    /// </summary>
    public int needDiamond;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
