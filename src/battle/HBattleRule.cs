namespace battle
{
    /// <summary>
    /// Shared battle limits. Both are mutable statics, not constants.
    /// </summary>
    public class HBattleRule
    {
        /// <summary>
        /// 战斗最大轮次数
        /// </summary>
        public static int BATTLE_MAX_ROUND = 30;
        /// <summary>
        /// 节点最大数量
        /// </summary>
        public static int NODE_MAX = 32;
    }
}
