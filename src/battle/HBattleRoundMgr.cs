/*
 * Applies the server's round-switch push. It refreshes each listed card's data and stores the new
 * round and deadline. Then it tells listeners and gives the turn to the new offensive card.
 */
using System.Linq;

namespace battle
{
    /// <summary>
    /// 大回合：同步双方卡牌的状态，换出手方
    /// </summary>
    public class HBattleRoundMgr : PureSingleton<HBattleRoundMgr>
    {
        public void BigRoundStartPush(SwitchSellGroupPushSVo vo)
        {
            HBattleActorMgr actors = PureSingleton<HBattleActorMgr>.instance;
            foreach (BattleCardVo card in vo.ourarmyCards.Concat(vo.enemyCards))
            {
                HBattleActor actor = actors.GetActor(card.groupId, card.cardId);
                // Cards with no matching actor are skipped.
                if (actor != null)
                {
                    actor.actorInfo.vo = card;
                    // SetCell runs after vo is replaced, so it sees the new card data.
                    actor.SetCell(actor.actorInfo.cell);
                }
            }
            HBattleDataMgr data = PureSingleton<HBattleDataMgr>.instance;
            data.mapInfo.currRound = vo.currRound;
            data.mapInfo.roundEndTime = vo.roundEndTime;
            MessageCenter.PostMessage(EMessage.Battle_Round_Change, vo.currRound);
            MessageCenter.PostMessage(EMessage.Battle_Switch_SellGroup, vo.offensiveGroupId);
            // The turn is handed over last, after the round data and messages, so whatever it
            // starts sees the new round.
            data.SetOffensiveCardId(vo.offensiveGroupId, vo.offensiveCardId);
        }
    }
}
