namespace battle
{
    /// <summary>
    /// 当前战斗的地图和回合状态
    /// </summary>
    public class HBattleMapInfo
    {
    }
}
