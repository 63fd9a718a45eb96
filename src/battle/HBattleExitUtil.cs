/*
 * Ends the current battle in one pass. It clears the shared battle flags and disposes every
 * registered manager, then empties the actor, quad, attack-push and timer state and destroys all
 * panels. Only after that does it load the main scene and ask for the main-city view.
 */
using UIFramework;
using UnityEngine;

namespace battle
{
    public static class HBattleExitUtil
    {
        /// <summary>
        /// 离开战斗：清理战斗的管理器、卡牌和计时器，回到主城
        /// </summary>
        public static void ExitBattle()
        {
            HBattleDataMgr data = PureSingleton<HBattleDataMgr>.instance;
            data.IsBattleing = false;
            data.IsBattleScene = false;
            data.actorActive = false;
            data.mgrList.ForEach(m => m.Dispose());
            PureSingleton<HBattleAutoMgr>.instance.isPlaying = false;
            PureSingleton<HBattleActorMgr>.instance.Clear();
            PureSingleton<HBattleQuadMgr>.instance.ClearAll();
            PureSingleton<HActorActionMgr>.instance.walking = 0;
            HBattleAttackPushMgr.Clear();
            // This runs after the timer users above are cleared. The next read of scaleTimeMgr or
            // timeMgr creates fresh timers.
            HBattleMap.Clear();
            UIManager.Instance.DestoryAllPanel(false);
            Application.LoadLevel(SceneRule.Main);
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.MainCity);
            MessageCenter.PostMessage(EMessage.Battle_Back_Main_City);
        }
    }
}
