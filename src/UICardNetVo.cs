/*
 * Groups the card module's message shapes. UICardRequest serializes the CVo classes into requests,
 * and UICardReception reads the SVo classes from replies and pushes.
 */
using System.Collections.Generic;

/// <summary>
/// 卡牌模块的请求（CVo）和返回（SVo）
/// </summary>
public class UICardNetVo
{
    public class CardListSVo
    {
        public EResultCode result;
        public List<CardVo> cardList = new List<CardVo>();
    }

    public class CardIdCVo
    {
        public long cardId;
    }

    public class CardSkillCVo
    {
        public long cardId;
        public int skillType;
    }

    public class SuperEvolutionCVo
    {
        public long cardId;
        public int evolutionId;     //CardEvolutionCfg id
    }

    public class CrystalCVo
    {
        public long cardId;
        public int area;            //1..5
        public int grid;
        public int itemId;          //卸下时为 0
    }

    /// <summary>
    /// 只有结果码的返回
    /// </summary>
    public class ResultSVo
    {
        /// <summary>
        /// Used where the state change arrives by a separate push, as for the skill point purchase
        /// and decompose.
        /// </summary>
        public EResultCode result;
    }

    /// <summary>
    /// 改变了一张卡牌的返回，card 为改变后的卡牌
    /// </summary>
    public class CardChangeSVo
    {
        public EResultCode result;
        public CardVo card;
    }

    public class RemoveCardSVo
    {
        public long cardId;
    }
}
