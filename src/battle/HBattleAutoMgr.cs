/*
 * Starts the AI for the current card once nothing else is playing, and ends that card's turn when
 * asked; isPlaying tells which of the two states it is in.
 */
namespace battle
{
    /// <summary>
    /// 托管：空闲 / 播放 AI。AI 等技能推送和走路都结束后才开始；AI 跑完这张卡的回合就结束
    /// </summary>
    public class HBattleAutoMgr : PureSingleton<HBattleAutoMgr>
    {
        public bool isPlaying;

        public void StartPlay(HBattleActorInfo actor)
        {
            HBattleDataMgr data = PureSingleton<HBattleDataMgr>.instance;
            if (data.curActorInfo != actor || !data.IsBattleing)
            {
                // A stale retry stops here when the turn has passed to another card or the battle
                // has ended.
                return;
            }
            if (HBattleAttackPushMgr.IsBusy || PureSingleton<HActorActionMgr>.instance.walking > 0)
            {
                // Polls every 100 ms of scaled time until pushes and walks are done.
                HBattleMap.scaleTimeMgr.DoOnce(100, () => StartPlay(actor), false);
                return;
            }
            isPlaying = true;
            PureSingleton<HBattleAIMgr>.instance.StartPlayAi();
        }

        /// <summary>
        /// 回到空闲：当前卡牌的回合结束（还没结束时告诉服务器）
        /// </summary>
        public void SwitchIdleState()
        {
            isPlaying = false;
            HBattleActorInfo cur = PureSingleton<HBattleDataMgr>.instance.curActorInfo;
            MessageCenter.PostMessage(EMessage.Battle_Current_Actor_Idle);
            // Skipped when a push already ended the round, so CardRoundOver is sent at most once
            // per turn.
            if (cur != null && !cur.roundOver)
            {
                cur.roundOver = true;
                HBattleRequest.CardRoundOver(cur.groupId, cur.cardId);
            }
        }
    }
}
