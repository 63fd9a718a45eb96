/*
 * Target and destination search for the battle AI, all relative to the current actor read from
 * HBattleDataMgr. Searches spread outward ring by ring from a cell using AppendNode, a cached
 * table of offsets grouped by their AbsSum distance and rebuilt when the map size changes. Target
 * finders return a Point2 cell that GetBossNearest swaps, for a large boss, for the boss's
 * surrounding cell nearest the attacker; GetPathToNearbyVacancy then turns a target into a
 * walkable path capped by the actor's movement. Many methods log and swallow exceptions, returning
 * null, an empty list or the input cell.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace battle
{
	public class HBattleAIUtil
	{
	    /// <summary>
	    /// Offset rings: index k holds the offsets placed at AbsSum distance k, for k from 0 to
	    /// HBattleRule.NODE_MAX; built lazily by AppendNode.
	    /// </summary>
	    private static List<List<Vector2>> _appendNode;
	    // The map size _appendNode was cut to; a battle on a map of another size rebuilds it.
	    private static Vector2 _appendNodeSize;
	    
	    #region ai前置检查
	    /// <summary>
	    ///检测敌方战斗力最高的机体
	    /// </summary>
	    public static Point2 GetEnemyMaxFighting()
	    {
		    try
		    {
			    OutLog.BattleTimeLog("---Start  检测敌方战斗力最高的卡牌", Time.time);
			    List<HBattleActor> enemyList = GetEnemyList();

			    // List.Sort reorders the manager's own list in place, since GetEnemyList returns
			    // it directly; this comparer puts higher Fighting first.
			    enemyList.Sort((left, right) =>
			    {
				    if (left.actorInfo.Fighting() < right.actorInfo.Fighting())
					    return 1;
				    return -1;
			    });
                
			    OutLog.BattleTimeLog("-----End  检测敌方战斗力最高的卡牌", Time.time);

			    // An empty enemy side yields null, leaving the step's target unset.
			    if (enemyList.Count == 0)return null;
			    return GetBossNearest(enemyList[0].actorInfo.cell.ToPoint2(),curActorInfo);

		    }
		    catch (Exception e)
		    {
			    OutLog.LogError(e.Message,e.StackTrace);
			    return null;
		    }
	    }

	    /// <summary>
	    ///检测敌方战斗力最低的机体
	    /// </summary>
	    public static Point2 GetEnemyMinFighting()
	    {
		    try
		    {
			    OutLog.BattleTimeLog("---Start  检测敌方战斗力最低的卡牌", Time.time);
			    List<HBattleActor> enemyList = GetEnemyList();

			    // Same in-place sort, reversed so the lowest Fighting comes first.
			    enemyList.Sort((left, right) =>
			    {
				    if (left.actorInfo.Fighting() < right.actorInfo.Fighting())
					    return -1;
				    return 1;
			    });
                
			    OutLog.BattleTimeLog("-----End  检测敌方战斗力最低的卡牌", Time.time);

			    if (enemyList.Count == 0)return null;
			    return GetBossNearest(enemyList[0].actorInfo.cell.ToPoint2(),curActorInfo);

		    }
		    catch (Exception e)
		    {
			    OutLog.LogError(e.Message,e.StackTrace);
			    return null;
		    }
	    }

	    /// <summary>
	    /// 检测敌人最小血量的机体
	    /// </summary>
	    public static Point2 GetEnemyMinHp()
	    {
		    try
		    {
			    OutLog.BattleTimeLog("---Start  检测敌人最小血量的机体", Time.time);
			    List<HBattleActor> enemyList = GetEnemyList();

			    // Lowest hp first; the absolute hp, not the hp ratio, orders the enemies.
			    enemyList.Sort((left, right) =>
			    {
				    if (left.actorInfo.hp < right.actorInfo.hp)
					    return -1;
				    return 1;
			    });
                
			    OutLog.BattleTimeLog("-----End  检测敌人最小血量的机体", Time.time);

			    if (enemyList.Count == 0)return null;
			    return GetBossNearest(enemyList[0].actorInfo.cell.ToPoint2(),curActorInfo);

		    }
		    catch (Exception e)
		    {
			    OutLog.LogError(e.Message,e.StackTrace);
			    return null;
		    }
	    }

	    /// <summary>
	    /// 检测我方小于60%的机体
	    /// </summary>
	    public static Point2 GetOurMinHp()
	    {
		    try
		    {
			    OutLog.BattleTimeLog("---Start  检测我方小于60%的机体", Time.time);
			    List<HBattleActor> ourList = GetOurList();
			    // Only allies under 60% hpRatio qualify; among them the lowest absolute hp wins,
			    // and its cell is returned with no boss adjustment.
			    var targetList = ourList.Where((actor) =>
			    {
				    return actor.actorInfo.hpRatio < 0.6f;
			    }).ToList();
			    targetList.Sort((left, right) =>
			    {
				    if (left.actorInfo.hp < right.actorInfo.hp)
					    return -1;
				    return 1;
			    });
               
			    OutLog.BattleTimeLog("-----End  检测我方小于60%的机体", Time.time);

			    if (targetList.Count == 0)return null;
			    return targetList[0].actorInfo.cell.ToPoint2();

		    }
		    catch (Exception e)
		    {
			    OutLog.LogError(e.Message,e.StackTrace);
			    return null;
		    }
	    }
	    #endregion

	    #region 基础方法
	    
	    /// <summary>
	    /// 目标是否在攻击范围内
	    /// </summary>
	    public static bool CanAttackTarget(HBattleActor mTargetActor,SkillCfg cfgSkill)
		{
		    OutLog.BattleTimeLog("---Start  目标是否在攻击范围内", Time.time);
            
		    // Targets are computed from the skill config's own range list, not the one held by the
		    // quad manager.
		    var targetList = HBattleAttackTargetUtil.GetAttackTarget(cfgSkill.attackRangeList,cfgSkill.targetType);
		    
		 
            OutLog.BattleTimeLog("-----End  目标是否在攻击范围内", Time.time);
		    return targetList.Contains(mTargetActor);
		}

	    /// <summary>
	    /// 获取实列目标点
	    /// -是否攻击技，是否选格技
	    /// </summary>
	    public static Point2 GetAttackAndExplodeRangeTarget(HSkillInfo skillInfo)
	    {
		    // An empty skill yields a default Point2 rather than null.
		    if (HSkillUtil.Empty(skillInfo))return new Point2();
		    try
		    {
			    
			    var targetPos = GetAttackRangeTarget(curActorInfo, skillInfo);

			    //自走范围不能选格的技能范围动态处理
			    if (targetPos == null)
			    {
				    // With nothing in attack range, a grid-select skill probes its range offsets
				    // around the actor, only the first four of them, showing the explode range at
				    // each and taking the first cell whose explode range catches any actor.
				    if (skillInfo.cfgSkill.isNeedSelectGrid)
				    {
                        
					    for (int i = 0; i < skillInfo.cfgSkill.attackRangeList.Count; i++)
					    {
						    var cell =(curActorInfo.cell + skillInfo.cfgSkill.attackRangeList[i]).ToPoint2();
						    if (i >= 4)continue;
						    HSkillUtil.ShowExplodeRange(curActorInfo,skillInfo ,cell.ToVector2());
						    if (HSkillUtil.GetExplodeRangeActor(skillInfo).Count > 0)
						    {
							    targetPos = cell;
							    break;
						    }

					    }
				    }
			    }
			    // The chosen cell, or null when nothing was found, goes through the boss
			    // adjustment.
			    return GetBossNearest(targetPos,curActorInfo);
		    }
		    catch (Exception e)
		    {
			    OutLog.LogError(e.Message,e.StackTrace);
			    return new Point2();
		    }
           
	    }

	    /// <summary>
	    ///  获取攻击范围内最近的目标
	    /// </summary>
	    public static Point2 GetAttackRangeTarget(HBattleActorInfo actorInfo,HSkillInfo skillInfo)
	    {
		    if (HSkillUtil.Empty(skillInfo))return null;
		    // The range quad is shown first and the targets are then read from the quad manager's
		    // attackRangeList.
		    PureSingleton<HBattleQuadMgr>.instance.ShowAttackRangeQuad(
			    HSkillUtil.GetSkillRangeList(actorInfo, skillInfo), actorInfo.isEnemy);

		    var targets = HBattleAttackTargetUtil.GetAttackTarget(PureSingleton<HBattleQuadMgr>.instance.attackRangeList,skillInfo.cfgSkill.targetType);

		    // Zero or one candidate needs no distance search.
		    if (targets.Count == 0)
		    {
			    return null;
		    }
		    else if (targets.Count == 1)
		    {
			    return GetBossNearest(targets[0].actorInfo.cell.ToPoint2(),actorInfo);
		    }

		    try
		    {
			    OutLog.BattleTimeLog("---Start  获取攻击范围内最近的目标", Time.time);

			    // Scans offset rings outward from curActorInfo.cell and returns the first target
			    // met; within a ring the order follows AppendNode's insertion order. Targets
			    // farther than NODE_MAX rings are never met, so the method falls through to null.
			    for (int index = 0; index <= HBattleRule.NODE_MAX; index++)
			    {
				    var nodeList = AppendNode(index);
                    
				    var nodeCount = nodeList.Count;
				    var targetCount = targets.Count;

				    for (int j = 0; j < nodeCount; j++)
				    {
					    var node = nodeList[j];
					    var checkPos = curActorInfo.cell + node;
					    // CheckRange drops cells off the map before any comparison.
					    if (!PureSingleton<HBattleNodeUtil>.instance.CheckRange(checkPos)) continue;
					    for (int i = 0; i < targetCount; i++)
					    {
						    var target = targets[i];
						    if (target.actorInfo.cell.Equals(checkPos))
						    {
							    OutLog.BattleTimeLog("-----End  获取攻击范围内最近的目标", Time.time);

							    return GetBossNearest(target.actorInfo.cell.ToPoint2(),actorInfo);
						    }

					    }
				    }
			    }
			    
			    OutLog.BattleTimeLog("-----End  获取攻击范围内最近的目标", Time.time);
		    }
		    catch (Exception e)
		    {
			    OutLog.LogError(e.Message,e.StackTrace);
		    }
		    return null;
	    }
	    
	    /// <summary>
	    /// 获取距离自己最近的敌人
	    /// </summary>
	    public static Point2 GetNearestEnemy(ETargetType targetType)
	    {

		    try
		    {
			    OutLog.BattleTimeLog("---Start  检测距离自己最近的敌人", Time.time);

			    // Same outward ring scan, but at each cell GetPosActor is asked for an actor of
			    // targetType, so the first occupied ring decides.
			    for (int index = 0; index <= HBattleRule.NODE_MAX; index++)
			    {
				    var nodeList = AppendNode(index);
				    var nodeCount = nodeList.Count;
				    for (int j = 0; j < nodeCount; j++)
				    {
					    var node = nodeList[j];

					    var checkVector = curActorInfo.cell + node;
					    if (!PureSingleton<HBattleNodeUtil>.instance.CheckRange(checkVector)) continue;
					    var actor =
						    HBattleAttackTargetUtil.GetPosActor(checkVector,
							    targetType);
					    if (actor)
					    {
						    OutLog.BattleTimeLog("-----End  检测距离自己最近的敌人", Time.time);

						    return GetBossNearest(actor.actorInfo.cell.ToPoint2(),curActorInfo);
					    }
				    }
			    }
			    OutLog.BattleTimeLog("-----End  检测距离自己最近的敌人", Time.time);
		    }
		    catch (Exception e)
		    {
			    OutLog.LogError(e.Message,e.StackTrace);
		    }
		    return null;
	    }
        
	    /// <summary>
	    /// 获取目标附近的空位
	    /// </summary>
	    public static List<Point2> GetPathToNearbyVacancy(HBattleActorInfo actorInfo,Vector2 targetPos)
	    {
		    // Standing on the target cell, or already being at the chosen destination, gives an
		    // empty path, which MoveAi treats as no move.
		    if (actorInfo.cell.Equals(targetPos)) return new List<Point2>();
		    var destination = GetTargetNearbyVacancy(actorInfo,targetPos);
		    if (destination == actorInfo.cell) return new List<Point2>();
		    try
		    {
			    // The first A* call passes true and the retry below passes false; when no path is
			    // found, the route ends at the actor's reachable move node closest to the
			    // destination.
			    List<Point2> path = HAStar.SeekRoad(actorInfo, destination,actorInfo.camp, true);
			    if (path.Count == 0)
			    {
				    List<Vector2> moveNode = HBattleMoveUtil.GetMoveNode(actorInfo);
				    Vector2 closest = HBattleMoveUtil.GetClosestToTheTarget(moveNode,destination);
				    return HBattleMoveUtil.GetStarStateToList(closest);
			    }
            
			    // A one-point path falls through to an empty list.
			    if (path.Count > 1)
			    {
				    // Trim the path to the actor's movement, then drop occupied cells from its
				    // end.
				    List<Point2> movePath = HBattleMoveUtil.GetCanMoveTarget(path, actorInfo.movement);
				    GetCanMoveList(movePath);

				    // If trimming leaves fewer than two points or the last cell is still occupied,
				    // the search is redone with the other A* flag.
				    if (movePath.Count < 2 ||
				        PureSingleton<HBattleActorMgr>.instance.GetPositionTarget(movePath[movePath.Count - 1].ToVector2()))
				    {
					    path = HAStar.SeekRoad(actorInfo, destination, actorInfo.camp, false);
					    if (path.Count == 0)
					    {
						    List<Vector2> moveNode = HBattleMoveUtil.GetMoveNode(actorInfo);
						    Vector2 closest = HBattleMoveUtil.GetClosestToTheTarget(moveNode,destination);
						    return HBattleMoveUtil.GetStarStateToList(closest);
					    }
					    movePath = HBattleMoveUtil.GetCanMoveTarget(path, actorInfo.movement);
					    GetCanMoveList(movePath);
				    }

				    return movePath;
			    }
			    return new List<Point2>();
		    }
		    catch (Exception e)
		    {
			    OutLog.LogError(e.Message,e.StackTrace);
			    return new List<Point2>();
		    }
	    }
	    
	    /// <summary>
	    /// 获取目标附近的空位
	    /// </summary>
	    public static Vector2 GetTargetNearbyVacancy(HBattleActorInfo actorInfo,Vector2 targetPos)
	    {
		    try
		    {
			    if (actorInfo.cell.Equals(targetPos)) return targetPos;
			    var targetActor =  PureSingleton<HBattleActorMgr>.instance.GetPositionTarget(targetPos);
			    if (targetActor == null)return targetPos;
			    var candidates = new List<Vector2>();
			    // Candidates are cells from which an unused attack or active skill would reach the
			    // target, taken at the target's altitude; e.g. with the attack skill spent, only
			    // the active skill's range is collected.
			    if (!actorInfo.attackSkillEnd)
			    {
				    candidates = HSkillUtil.GetSkillRangeList(targetActor.actorInfo.altitude,actorInfo.attackSkill, targetPos);
			    }
			    if (!actorInfo.activeSkillEnd)
			    {
				    candidates.AddRange(HSkillUtil.GetSkillRangeList(targetActor.actorInfo.altitude,actorInfo.activeSkill, targetPos));
			    }

			    // Being inside a usable range already means no move; otherwise the unoccupied
			    // candidate closest to the actor wins.
			    if (candidates.Contains(actorInfo.cell))return actorInfo.cell;
			    return  HBattleMoveUtil.GetClosestToTheTarget(FilterActor(candidates),actorInfo.cell);
		    }
		    catch (Exception e)
		    {
			    OutLog.LogError(e.Message,e.StackTrace);
			    return targetPos;

		    }


	    }

	    /// <summary>
	    /// 获取目标附近的空位
	    /// </summary>
	    public static Vector2 GetTargetNearbyVacancy(Vector2 targetPos)
	    {
		    var targetActor =  PureSingleton<HBattleActorMgr>.instance.GetPositionTarget((int)targetPos.x,(int)targetPos.y);
		    if (targetActor)
		    {
			    // An inactive occupant counts as no obstacle, so the cell itself is returned.
			    if (!targetActor.gameObject.activeSelf)return targetPos;
			    try
			    {
				    OutLog.BattleTimeLog("---Start  获取目标附近的空位", Time.time);
                   
				    Dictionary<int, Dictionary<int, HAStarState>> nodes =
					    PureSingleton<HBattleNodeUtil>.instance.GetActorNodes();
				    // The first ring cell around the target whose node state is Empty is returned;
				    // with none found, the target cell comes back unchanged.
				    for (int index = 0; index <= HBattleRule.NODE_MAX; index++)
				    {
					    List<Vector2> ring = AppendNode(index);
					    for (int i = 0, count = ring.Count; i < count; i++)
					    {
						    var offset = ring[i];
						    var cell = offset + targetPos;
						    if (!PureSingleton<HBattleNodeUtil>.instance.CheckRange(cell))
						    {
							    continue;
						    }
						    HAStarState state = PureSingleton<HBattleNodeUtil>.instance.GetNodeState(cell,nodes);
						    if (state.type == EAStarState.EAStarState_Empty) return cell;
					    }
				    }
				    OutLog.BattleTimeLog("-----End  获取目标附近的空位", Time.time);
			    }
			    catch (Exception e)
			    {
				    OutLog.LogError(e.Message,e.StackTrace);
			    }

		    }
		    return targetPos;
	    }
	    
	    /// <summary>
	    /// 排除重叠的节点
	    /// </summary>
	    public static List<Vector2> FilterActor(List<Vector2> list)
	    {
		    List<Vector2> result = new List<Vector2>();
		    try
		    {
			    // Keeps only unoccupied cells; the input list is cleared afterwards, so the
			    // caller's list comes back empty.
			    list.ForEach((vector) =>
			    {
				    if (PureSingleton<HBattleActorMgr>.instance.GetPositionTarget(vector) == null)
				    {
					    result.Add(vector);
				    }
			    });
			    list.Clear();
		    }
		    catch (Exception e)
		    {
			    OutLog.LogError(e.Message,e.StackTrace);
		    }

		    return result;
	    }
	    

	   
	    #endregion
   
	    #region private
	    /// <summary>
            /// 提取所有扩散的node
            /// </summary>
            /// <param name="index">第几圈事件</param>
            public static List<Vector2> AppendNode(int index)
            {
                // Negative ring indexes are clamped to 0, and an index past the table returns a
                // fresh empty list.
                index = index<0?0:index;
                // Rebuilt when the table is missing or mapInfo's width and height differ from the
                // size it was built for.
                if (_appendNode == null || _appendNodeSize != new Vector2(mapInfo.width, mapInfo.height))
                {
	                OutLog.BattleTimeLog("---Start  初始化AppendNode", Time.time);
                    _appendNodeSize = new Vector2(mapInfo.width, mapInfo.height);
                    _appendNode = new List<List<Vector2>>();
                    for (int i = 0; i <= HBattleRule.NODE_MAX; i++)
                    {
                        _appendNode.Add(new List<Vector2>());
                    }

                    // The four axis rays come first, then the four diagonal quadrants, so within a
                    // ring the straight offsets precede the slanted ones.
                    ToDirection(_appendNode, -1, 0);
                    ToDirection(_appendNode, 1, 0);
                    ToDirection(_appendNode, 0, -1);
                    ToDirection(_appendNode, 0, 1);


                    ToDirection(_appendNode, -1, -1, true);
                    ToDirection(_appendNode, -1, 1, true);
                    ToDirection(_appendNode, 1, -1, true);
                    ToDirection(_appendNode, 1, 1, true);
	                OutLog.BattleTimeLog("-----End  初始化AppendNode", Time.time);
                }
		
                return _appendNode.Count> index? _appendNode[index]: new List<Vector2>();
            }
	    /// <summary>
	    /// 向某个方向添加节点
	    /// </summary>
	    private static void ToDirection(List<List<Vector2>> mAppendNode, int addedX, int addedY,bool slant = false)
	    {
		    if (slant)
		    {
			    for (int i = 0; i <= HBattleRule.NODE_MAX; i++)
			    {
				    for (int j = 0; j <= HBattleRule.NODE_MAX; j++)
				    {

					    // A slant fills a whole quadrant: every i, j pair up to NODE_MAX, which
					    // also revisits the axis offsets.
					    Vector2 offset = new Vector2(addedX * i, addedY * j);
					    // Offsets longer than the map in either axis are skipped.
					    if(Mathf.Abs(offset.x) > mapInfo.width || Mathf.Abs(offset.y) >mapInfo.height)continue;
					    int distance = (int) offset.AbsSum(); 
					    // Distances beyond NODE_MAX have no ring and are dropped; the Contains
					    // check keeps offsets shared by several directions, such as (0,0) at i =
					    // 0, in a ring once.
					    if (mAppendNode.Count > distance && !mAppendNode[distance].Contains(offset))
					    {
						    mAppendNode[distance].Add(offset);
					    }
				    }
			    }
		    }
		    else
		    {
			    for (int i = 0; i <= HBattleRule.NODE_MAX; i++)
			    {
				    Vector2 offset = new Vector2(addedX * i, addedY * i);
				    if(Mathf.Abs(offset.x) > mapInfo.width || Mathf.Abs(offset.y) >mapInfo.height)continue;
				    int distance = (int) offset.AbsSum(); 
				    if (mAppendNode.Count > distance && !mAppendNode[distance].Contains(offset))
				    {
					    mAppendNode[distance].Add(offset);
				    }
			    }
		    }

	    }

	    /// <summary>
	    /// 确定目标是不是BOSS,boss返回附近最近的点，其它返回原则
	    /// </summary>
	    private static Point2 GetBossNearest(Point2 targetPos,HBattleActorInfo attackInfo)
	    {
		    if (targetPos == null)return null;
		    var targetActor =  PureSingleton<HBattleActorMgr>.instance.GetPositionTarget(targetPos.ToVector2());
		    // For a large boss the target becomes the cell of GetGridRound9 nearest the attacker's
		    // cell; any other cell, occupied or not, is returned as given.
		    if (targetActor && targetActor.actorInfo.isLargeBoss)
		    {
			    return   HBattleMoveUtil.GetClosestToTheTarget(targetActor.actorInfo.GetGridRound9(),attackInfo.cell).ToPoint2();
		    }
		    return targetPos;
	    }
	    
	    
	    private static void GetCanMoveList(List<Point2> list)
	    {
		    // Pops occupied cells off the path's end but never shortens it below two points.
		    while (list.Count > 2)
		    {
			    var posTarget = PureSingleton<HBattleActorMgr>.instance.GetPositionTarget(list[list.Count-1].ToVector2());
			    if (posTarget)
			    {
				    list.RemoveAt(list.Count-1);
			    }
			    else
			    {
				    break;
			    }
		    }
	    }
	    #endregion

	    #region Data
	    
	    private static List<HBattleActor> GetOurList() 
	    {
		    // Own side: roleList when the current actor isOur, enemyList otherwise; GetEnemyList
		    // mirrors this using isEnemy.
		    if (curActorInfo.isOur) return PureSingleton<HBattleActorMgr>.instance.roleList;
		    return PureSingleton<HBattleActorMgr>.instance.enemyList;
	    }
	    
	    private static List<HBattleActor> GetEnemyList() 
	    {
		    if (curActorInfo.isEnemy) return PureSingleton<HBattleActorMgr>.instance.roleList;
		    return PureSingleton<HBattleActorMgr>.instance.enemyList;
	    }

	    public static HBattleActorInfo curActorInfo
	    {
		    get { return PureSingleton<HBattleDataMgr>.instance.curActorInfo; }
	    }
	    
	    private static HBattleMapInfo mapInfo
	    {
		    get { return PureSingleton<HBattleDataMgr>.instance.mapInfo; }
	    }
	    #endregion
	}
}
