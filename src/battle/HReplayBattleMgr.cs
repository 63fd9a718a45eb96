/*
 * Replays a recorded battle one action at a time. InitReplayData stores the server's two parallel
 * lists and calls PlayNext. Each action calls PlayNext again when it finishes, so the chain stops
 * after the last entry.
 */
using System.Collections.Generic;

namespace battle
{
    /// <summary>
    /// 战报：依次播放记下的操作（0 嘲讽，1 合体技，2 必杀）
    /// </summary>
    public class HReplayBattleMgr : PureSingleton<HReplayBattleMgr>
    {
        private List<int> actionTypes = new List<int>();
        private List<string> actionVideos = new List<string>();
        private int index;

        public void InitReplayData(ReplayBattleSVo vo)
        {
            actionTypes = vo.actionTypes;
            actionVideos = vo.actionVideos;
            index = 0;
            PlayNext();
        }

        private void PlayNext()
        {
            // actionTypes and actionVideos are read at the same index, so they must be the same
            // length. Only actionVideos decides when to stop.
            if (index >= actionVideos.Count)
            {
                return;
            }
            int type = actionTypes[index];
            string json = actionVideos[index++];
            if (type == 0)
            {
                PureSingleton<HBattleSneerMgr>.instance.PushSneer();
                MessageCenter.PostMessage(EMessage.Battle_Push_Taunt, Util.ToObject<PushTauntSVo>(json));
                // A taunt has no completion callback, so the next action waits a fixed 1000 ms on
                // the scaled timer.
                HBattleMap.scaleTimeMgr.DoOnce(1000, PlayNext, false);
            }
            else
            {
                new HSkillPlay().StartPlaySkill(Util.ToObject<CardAttackPushSVo>(json), PlayNext);
            }
        }
    }
}
