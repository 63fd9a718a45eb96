/*
 * Central battle state that the other battle managers read through the singleton. SetBattleData
 * starts a battle: it stores the map, opens the loading view, loads the battle scene and runs
 * LoadBattle. LoadBattle waits for the scene, rebuilds the card objects of the current wave and
 * hands over to HBattleProcessMgr. SetOffensiveCardId then passes the turn from card to card and
 * starts the AI when that side is automated.
 */
using System.Collections;
using System.Collections.Generic;
using UIFramework;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace battle
{
    /// <summary>
    /// 战斗全局状态：场景、进行中、地图、当前出手卡牌、托管
    /// </summary>
    public class HBattleDataMgr : PureSingleton<HBattleDataMgr>
    {
        public bool IsBattleScene { get; set; }

        /// <summary>
        /// 离开战斗时要清理的管理器（UIJJCRankDataMgr 等在构造时加入）
        /// </summary>
        public List<IDispose> mgrList = new List<IDispose>();

        /// <summary>
        /// 战斗进行中（战斗开始时置 true，投降或结束时置 false）
        /// </summary>
        public bool IsBattleing { get; set; }

        /// <summary>
        /// 不在战斗中时是一张空地图（战报也要知道我方部队）
        /// </summary>
        public HBattleMapInfo mapInfo { get; private set; }

        public HBattleActorInfo curActorInfo { get; private set; }
        public EBattleType battleType = EBattleType.None;
        /// <summary>
        /// 我方托管
        /// </summary>
        public bool autoAI;
        /// <summary>
        /// 敌方托管（推送），为 true 时本端替敌方跑 AI
        /// </summary>
        public bool enemyAutoAi;
        /// <summary>
        /// 技能推送播放中
        /// </summary>
        public bool actorActive { get; set; }

        public HBattleDataMgr()
        {
            mapInfo = new HBattleMapInfo();
        }

        /// <summary>
        /// 初始化战场：打开加载界面，加载战斗场景，场景加载好后摆出双方当前波的卡牌，交给 HBattleProcessMgr 开始
        /// </summary>
        public void SetBattleData(BattleInitPushSVo vo)
        {
            battleType = vo.battleType;
            enemyAutoAi = false;
            // Set before any card is added, because HBattleActorInfo.isEnemy reads our group id
            // from it.
            mapInfo = new HBattleMapInfo(vo);
            UIManager.Instance.DestoryAllPanel(false);
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.LoadingScene);
            MessageCenter.PostMessage(EMessage.Loading_Map_Set_Value, 0f, "");
            Application.LoadLevel(SceneRule.Battle);
            // The coroutine runs on Engine.Instance, so that object must outlive the scene change
            // for LoadBattle to finish.
            Engine.Instance.StartCoroutine(LoadBattle(vo));
        }

        private IEnumerator LoadBattle(BattleInitPushSVo vo)
        {
            // The scene switch is not immediate, so the coroutine waits one frame and then polls
            // the active scene name.
            yield return null;
            while (SceneManager.GetActiveScene().name != SceneRule.Battle)
            {
                yield return null;
            }
            MessageCenter.PostMessage(EMessage.Loading_Map_Set_Value, 1f, "");
            IsBattleScene = true;
            // Leftover cards are cleared before new ones are placed; our wave is added before the
            // enemy's, which sets the list order.
            PureSingleton<HBattleActorMgr>.instance.Clear();
            HBattleMapInfo.WaveCards(vo.ourarmy, vo.currWave).ForEach(c => PureSingleton<HBattleActorMgr>.instance.AddActor(c));
            HBattleMapInfo.WaveCards(vo.enemy, vo.currWave).ForEach(c => PureSingleton<HBattleActorMgr>.instance.AddActor(c));
            PureSingleton<HBattleProcessMgr>.instance.SceneLoaded(vo.reconnection);
        }

        /// <summary>
        /// 轮到这张卡出手：换当前卡牌，停掉上一张卡的 AI，检查合体技；这一方托管时开始跑 AI
        /// </summary>
        public void SetOffensiveCardId(int groupId, long cardId)
        {
            // The ids are stored even when no card object matches.
            mapInfo.offensiveGroupId = groupId;
            mapInfo.offensiveCardId = cardId;
            // Stops the previous card's AI before the turn moves on.
            PureSingleton<HBattleAIMgr>.instance.Dispose();
            HBattleActor actor = PureSingleton<HBattleActorMgr>.instance.GetActor(groupId, cardId);
            curActorInfo = actor == null ? null : actor.actorInfo;
            if (curActorInfo == null)
            {
                return;
            }
            // Per-turn flags are reset here, which lets IsSkillEnd pass again after last turn's
            // roundOver.
            curActorInfo.roundOver = false;
            curActorInfo.idleEnd = false;
            curActorInfo.curAction = EActorAction.None;
            // Runs before the change message, so listeners already see its result.
            PureSingleton<HSkillMergeMgr>.instance.CheckMergeSkill(curActorInfo);
            MessageCenter.PostMessage(EMessage.Battle_Current_Actor_Change, curActorInfo);
            if (IsAuto(curActorInfo))
            {
                PureSingleton<HBattleAutoMgr>.instance.StartPlay(curActorInfo);
            }
        }

        /// <summary>
        /// 本端替这张卡跑 AI：我方看 autoAI，对方看 enemyAutoAi 或对方是机器人（怪物）
        /// </summary>
        public bool IsAuto(HBattleActorInfo info)
        {
            // || binds tighter than ?:, so an enemy card is automated when either enemy flag
            // holds; e.g. a robot enemy runs locally even with enemyAutoAi false.
            return info.isEnemy ? enemyAutoAi || mapInfo.initVo.enemy.isRobot : autoAI;
        }
    }
}
