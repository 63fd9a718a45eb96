/*
 * Shows nothing itself. It logs, then schedules onArrive on the scaled timer after the trigger
 * delay plus the travel time.
 */
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 飞行特效：triggerSec 后从 from 飞向目标格子（speed 格/秒），到达时回调
    /// </summary>
    public class HSkillFlyFxMgr
    {
        public HSkillFlyFxMgr(Transform from, string flyFx, double triggerSec, double speed, Vector2 targetCell, Handler onArrive)
        {
            Vector3 to = new Vector3(targetCell.x - 0.5f, 0, targetCell.y - 0.5f);
            // Going from local (0.5,0,0.5) to cell (4,5), whose centre is (3.5,0,4.5), is 5 units,
            // so speed 2 adds 2.5 s. A speed of 0 or less adds no travel time.
            double flySec = speed > 0 ? Vector3.Distance(from.localPosition, to) / speed : 0;
            OutLog.SkillPlayLog(Time.time.ToString("F2"), "[飞行]", flyFx, triggerSec, speed, targetCell, (triggerSec + flySec).ToString("F2"));
            HBattleMap.scaleTimeMgr.DoOnce((int)((triggerSec + flySec) * 1000), onArrive, false);
        }
    }
}
