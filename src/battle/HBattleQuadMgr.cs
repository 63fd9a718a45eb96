/*
 * Keeps the attack and explode cell lists that target lookup reads, and posts messages so the view
 * can draw them. ShowAttackRangeQuad sets the attack list and its colour, and HSkillUtil writes
 * explodeRangeList.
 */
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 地图上的范围格子：攻击范围（目标查找读它）和爆炸范围。格子的绘制只记颜色
    /// </summary>
    public class HBattleQuadMgr : PureSingleton<HBattleQuadMgr>
    {
        public List<Vector2> attackRangeList { get; set; }
        public List<Vector2> explodeRangeList { get; set; }
        public EQuadType quadType;

        public HBattleQuadMgr()
        {
            ClearAll();
        }

        public void ShowAttackRangeQuad(List<Vector2> cells, bool isEnemy)
        {
            // The caller's list is stored as is, without a copy, so later changes to cells show up
            // in attackRangeList.
            attackRangeList = cells;
            quadType = isEnemy ? EQuadType.Red : EQuadType.Blue;
            MessageCenter.PostMessage(EMessage.Battle_ShowAttackFlag_Vector2, cells);
        }

        public void ClearAll()
        {
            attackRangeList = new List<Vector2>();
            explodeRangeList = new List<Vector2>();
        }
    }
}
