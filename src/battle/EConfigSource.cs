namespace battle
{
    /// <summary>
    /// 战斗卡牌的配置来源：Card 读卡牌表，其他读怪物表（BattleCardVo.CardCfg）
    /// </summary>
    public enum EConfigSource
    {
        Card = 1,   //卡牌表
        Monster = 2, //怪物表
    }
}
