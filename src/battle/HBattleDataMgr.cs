namespace battle
{
    /// <summary>
    /// 战斗全局状态：是否在战斗场景中
    /// </summary>
    public class HBattleDataMgr : PureSingleton<HBattleDataMgr>
    {
        public bool IsBattleScene { get; set; }

        /// <summary>
        /// 战斗进行中（战斗开始时置 true，投降或结束时置 false）
        /// </summary>
        public bool IsBattleing { get; set; }

        public HBattleMapInfo mapInfo { get; private set; }
    }
}
