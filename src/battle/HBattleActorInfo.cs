namespace battle
{
    /// <summary>
    /// 战斗中一张卡牌的数据：所属部队和卡牌 id
    /// </summary>
    public class HBattleActorInfo
    {
        public int groupId;
        public long cardId;
    }
}
