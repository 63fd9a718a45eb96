/// <summary>
/// 背包里的一堆道具（服务器下发，ADD_GOOD 推送和道具列表里的一项）
/// </summary>
public class GoodsSVo
{
    public int baseId;
    public int goodsNum;
    /// <summary>
    /// 获得途径
    /// </summary>
    public GameType.GetWayType wayType;

    /// <summary>
    /// 道具配置（不在消息里）
    /// </summary>
    public ItemCfg Cfg
    {
        get
        {
            return ItemCfgHelper.instance.GetCfg(baseId);
        }
    }
}
