/*
 * Drives the battle through its server exchanges. A loaded scene asks to start the wave, and the
 * start reply opens the battle view and hands the turn to the acting card. SwitchWave swaps in the
 * next enemy wave. Each end push stops the AI and shows a result panel once attack playback is
 * idle.
 */
using System.Collections.Generic;
using UIFramework;

namespace battle
{
    /// <summary>
    /// 战斗流程：开始每一波、收到开始回复、换波、四种结束
    /// </summary>
    public class HBattleProcessMgr : PureSingleton<HBattleProcessMgr>
    {
        /// <summary>
        /// 战斗场景和卡牌准备好：请求开始当前波（重连时重发上次的请求）
        /// </summary>
        public void SceneLoaded(bool reconnection)
        {
            if (reconnection)
            {
                HBattleRequest.StartBattle();
                return;
            }
            HBattleActorMgr actors = PureSingleton<HBattleActorMgr>.instance;
            // Sends the vo of every own and enemy actor exactly as HBattleActorMgr currently holds
            // them.
            HBattleRequest.StartBattle(actors.roleList.ConvertAll(a => a.actorInfo.vo), actors.enemyList.ConvertAll(a => a.actorInfo.vo));
        }

        /// <summary>
        /// 开始回复：战斗开始，打开战斗界面，出手卡牌开始行动
        /// </summary>
        public void ReceptionStartBattle()
        {
            HBattleDataMgr data = PureSingleton<HBattleDataMgr>.instance;
            // IsBattleing becomes true only when the server's reply arrives, and End clears it
            // again.
            data.IsBattleing = true;
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.LoadingScene);
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.BattleFiexd);
            // The offensive group and card come from mapInfo, which its constructor or
            // RequestStartBattle last set.
            data.SetOffensiveCardId(data.mapInfo.offensiveGroupId, data.mapInfo.offensiveCardId);
        }

        /// <summary>
        /// 换波：去掉对方剩下的卡牌，摆出新一波，带上本波死亡的卡牌请求开始
        /// </summary>
        public void SwitchWave(int wave)
        {
            HBattleMapInfo map = PureSingleton<HBattleDataMgr>.instance.mapInfo;
            HBattleActorMgr actors = PureSingleton<HBattleActorMgr>.instance;
            map.currWave = wave;
            // The loop iterates a copy so that RemoveActor may take entries out of enemyList
            // during the loop.
            new List<HBattleActor>(actors.enemyList).ForEach(actors.RemoveActor);
            HBattleMapInfo.WaveCards(map.initVo.enemy, wave).ForEach(c => actors.AddActor(c));
            // The removals are copied before deleteList is cleared. The request carries this
            // wave's removals, and the next wave starts with an empty list.
            List<BattleDeleteVo> deleted = new List<BattleDeleteVo>(actors.deleteList);
            actors.deleteList.Clear();
            HBattleRequest.StartBattle(actors.roleList.ConvertAll(a => a.actorInfo.vo), actors.enemyList.ConvertAll(a => a.actorInfo.vo), deleted);
        }

        public void PushCommonBattleEnd(NormalBattleEndSVo vo)
        {
            End(IsWin(vo.winnerGroup, vo.isDraw) ? EPanelID.BattleWin : EPanelID.BattleFail, vo);
        }

        public void PushJJCBattleEnd(BattleEndSVo vo)
        {
            End(EPanelID.JJCBattleResult, vo);
        }

        public void PushBattleEndBoss(BossBattleEndSVo vo)
        {
            End(EPanelID.BattleRecode, vo);
        }

        public void PushFriendPkBattleEnd(FriendPkBattleEndSVo vo)
        {
            End(IsWin(vo.winnerGroup, vo.isDraw) ? EPanelID.BattleWin : EPanelID.BattleFail, vo);
        }

        private bool IsWin(int winnerGroup, bool isDraw)
        {
            // A draw counts as a loss for the panel choice, whichever group is named winner.
            return !isDraw && winnerGroup == PureSingleton<HBattleDataMgr>.instance.mapInfo.GetOurGroupId();
        }

        /// <summary>
        /// 战斗结束：停下 AI，等技能播完打开结果界面。结果界面没有写出来时，3 秒后直接回主城
        /// </summary>
        private void End(EPanelID panel, object vo)
        {
            PureSingleton<HBattleDataMgr>.instance.IsBattleing = false;
            PureSingleton<HBattleAIMgr>.instance.Dispose();
            ShowResult(panel, vo);
        }

        private void ShowResult(EPanelID panel, object vo)
        {
            // While attack playback is busy, this retries every 100 ms on the real-time timer, so
            // the panel opens only after the last hit. Each retry is a new one-shot DoOnce.
            if (HBattleAttackPushMgr.IsBusy)
            {
                HBattleMap.timeMgr.DoOnce(100, () => ShowResult(panel, vo), false);
                return;
            }
            MessageCenter.PostMessage(EMessage.Open_View, panel, new PanelData(vo));
            if (!UILogicManager.logicFactories.ContainsKey(panel))
            {
                // The exit is queued on HBattleMap.timeMgr, and ExitBattle itself clears that
                // timer.
                HBattleMap.timeMgr.DoOnce(3000, HBattleExitUtil.ExitBattle);
            }
        }
    }
}
