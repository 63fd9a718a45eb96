/*
 * Turns the current card's choices into server requests and replays moves pushed by the server.
 * ExecuteAction and AiExecuteMove only check locally and send requests. The card actually moves
 * when a push arrives and ExecuteMove or ExecuteBackMove calls Walk. Walk updates the card's cell,
 * counts the cards that are walking, and resumes the AI after each walk.
 */
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 当前出手卡牌的行动：检查后发移动、技能请求；播放服务器推送的移动
    /// </summary>
    public class HActorActionMgr : PureSingleton<HActorActionMgr>
    {
        /// <summary>
        /// 对 target 格子用 action 对应的技能：技能可用、格子在地图内且在范围内（非选格技能格子上要有目标）才发请求。
        /// 合体技带上所有合体伙伴
        /// </summary>
        public bool ExecuteAction(EActorAction action, Vector2 target)
        {
            HBattleActorInfo cur = curActorInfo;
            HSkillInfo skill = cur.GetSkill(action);
            if (cur.IsSkillEnd(action) || !PureSingleton<HBattleNodeUtil>.instance.CheckRange(target)
                || (action == EActorAction.Merge && !cur.isCanMerge))
            {
                return false;
            }
            List<Vector2> range = action == EActorAction.Merge ? PureSingleton<HSkillMergeMgr>.instance.GetAttackRange(cur) : HSkillUtil.GetSkillRangeList(cur, skill);
            // Skills that do not pick a grid need a card of the skill's target type on the cell,
            // judged relative to the current card.
            if (!range.Contains(target) || (!skill.cfgSkill.isNeedSelectGrid && HBattleAttackTargetUtil.GetPosActor(target, skill.cfgSkill.targetType) == null))
            {
                return false;
            }
            // The sponsor entry goes first; (ESkillType)action maps by numeric value, so the two
            // enums must keep matching numbers.
            List<AttackVo> attacks = new List<AttackVo> { new AttackVo { cardId = cur.cardId, skillType = (ESkillType)action, attackType = EMergeActor.Sponsor } };
            if (action == EActorAction.Merge)
            {
                PureSingleton<HSkillMergeMgr>.instance.GetAttackList().ForEach(a =>
                    attacks.Add(new AttackVo { cardId = a.actorInfo.cardId, skillType = ESkillType.Merge, attackType = EMergeActor.Merge }));
            }
            cur.curAction = action;
            HBattleRequest.UseSkill(attacks, (int)target.x, (int)target.y, cur.groupId);
            return true;
        }

        /// <summary>
        /// AI 的移动：路径至少两点且本回合没移动过才发请求
        /// </summary>
        public bool AiExecuteMove(List<Point2> path)
        {
            HBattleActorInfo cur = curActorInfo;
            // A path from HAStar.SeekRoad has one point when the target is the card's own cell and
            // none when no route exists, so both cases are rejected.
            if (path.Count < 2 || cur.moveEnd)
            {
                return false;
            }
            HBattleRequest.CardMove(cur.groupId, cur.cardId, path, true);
            return true;
        }

        /// <summary>
        /// 推送的移动：起点上的卡牌沿路径走到终点
        /// </summary>
        public void ExecuteMove(List<Point2> paths)
        {
            // The mover is looked up by the path's first cell, before Walk moves its cell to the
            // last point.
            HBattleActor actor = PureSingleton<HBattleActorMgr>.instance.GetPositionTarget(paths[0].ToVector2());
            Walk(actor, paths, true, EMessage.Battle_Move_Finish);
        }

        /// <summary>
        /// 推送的撤回移动：当前出手卡牌回到路径起点
        /// </summary>
        public void ExecuteBackMove(List<Point2> paths)
        {
            HBattleActor actor = PureSingleton<HBattleActorMgr>.instance.GetActor(curActorInfo.groupId, curActorInfo.cardId);
            // Copied before reversing so the caller's list keeps its order; e.g.
            // [(1,1),(1,2),(1,3)] walks back as [(1,3),(1,2),(1,1)].
            List<Point2> back = new List<Point2>(paths);
            back.Reverse();
            Walk(actor, back, false, EMessage.Battle_Can_Back_Move);
        }

        private void Walk(HBattleActor actor, List<Point2> path, bool moved, EMessage finish)
        {
            if (actor == null)
            {
                // With no card to move, the AI is still resumed so its flow continues.
                PureSingleton<HBattleAIMgr>.instance.ContinuePlayAi();
                return;
            }
            // The cell jumps to the destination before the animation starts, so cell lookups
            // already see the new position while the card walks.
            actor.actorInfo.cell = path[path.Count - 1].ToVector2();
            actor.actorInfo.moveEnd = moved;
            // HBattleAutoMgr.StartPlay waits while this counter is above zero; the callback below
            // brings it back down.
            walking++;
            actor.Walk(path, () =>
            {
                walking--;
                MessageCenter.PostMessage(finish, actor.actorInfo);
                PureSingleton<HBattleAIMgr>.instance.ContinuePlayAi();
            });
        }

        /// <summary>
        /// 正在走路的卡牌数
        /// </summary>
        public int walking;

        private HBattleActorInfo curActorInfo
        {
            get { return PureSingleton<HBattleDataMgr>.instance.curActorInfo; }
        }
    }
}
