using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace battle
{
	public class HBattleAIUtil
	{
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

			    // The comparer never returns 0, so ties keep no stable order and the first of
			    // equally strong enemies is arbitrary.
			    enemyList.Sort((lift, right) =>
			    {
				    if (lift.actorInfo.Fighting() < right.actorInfo.Fighting())
					    return 1;
				    return -1;
			    });
                
			    OutLog.BattleTimeLog("-----End  检测敌方战斗力最高的卡牌", Time.time);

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

			    enemyList.Sort((lift, right) =>
			    {
				    if (lift.actorInfo.Fighting() < right.actorInfo.Fighting())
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

			    enemyList.Sort((lift, right) =>
			    {
				    if (lift.actorInfo.hp < right.actorInfo.hp)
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
			    var targetList = ourList.Where((tempActor) =>
			    {
				    // Only allies below 60% HP qualify; among them the lowest absolute HP, not
				    // lowest ratio, is picked.
				    return tempActor.actorInfo.hpRatio < 0.6f;
			    }).ToList();
			    targetList.Sort((lift, right) =>
			    {
				    if (lift.actorInfo.hp < right.actorInfo.hp)
					    return -1;
				    return 1;
			    });
               
			    OutLog.BattleTimeLog("-----End  检测我方小于60%的机体", Time.time);

			    if (targetList.Count == 0)return null;
			    // Ally targets are returned without the large-boss adjustment.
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
		    // An empty skill yields a non-null default point, so callers treat it as a found
		    // target rather than a miss.
		    if (HSkillUtil.Empty(skillInfo))return new Point2();
		    try
		    {
			    
			    var targetPos = GetAttackRangeTarget(curActorInfo, skillInfo);

			    //自走范围不能选格的技能范围动态处理
			    if (targetPos == null)
			    {
				    if (skillInfo.cfgSkill.isNeedSelectGrid)
				    {
                        
					    for (int i = 0; i < skillInfo.cfgSkill.attackRangeList.Count; i++)
					    {
						    var targetTemp =(curActorInfo.cell + skillInfo.cfgSkill.attackRangeList[i]).ToPoint2();
						    // Only the first four cells of the configured range are tried as
						    // explosion centres.
						    if (i >= 4)continue;
						    // Showing the explosion range is what lets GetExplodeRangeActor report
						    // who would be hit at this cell.
						    HSkillUtil.ShowExplodeRange(curActorInfo,skillInfo ,targetTemp.ToVector2());
						    if (HSkillUtil.GetExplodeRangeActor(skillInfo).Count > 0)
						    {
							    targetPos = targetTemp;
							    break;
						    }

					    }
				    }
			    }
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
		    PureSingleton<HBattleQuadMgr>.instance.ShowAttackRangeQuad(
			    HSkillUtil.GetSkillRangeList(actorInfo, skillInfo), actorInfo.isEnemy);

		    var tempList = HBattleAttackTargetUtil.GetAttackTarget(PureSingleton<HBattleQuadMgr>.instance.attackRangeList,skillInfo.cfgSkill.targetType);

		    if (tempList.Count == 0)
		    {
			    return null;
		    }
		    else if (tempList.Count == 1)
		    {
			    return GetBossNearest(tempList[0].actorInfo.cell.ToPoint2(),actorInfo);
		    }

		    try
		    {
			    OutLog.BattleTimeLog("---Start  获取攻击范围内最近的目标", Time.time);

			    // Rings are scanned outward by Manhattan distance, so the first match is a nearest
			    // target; ties within a ring follow AppendNode order.
			    for (int index = 0; index <= HBattleRule.NODE_MAX; index++)
			    {
				    var nodeList = AppendNode(index);
                    
				    var nodeCount = nodeList.Count;
				    var tempCount = tempList.Count;

				    for (int j = 0; j < nodeCount; j++)
				    {
					    var node = nodeList[j];
					    var checkPos = curActorInfo.cell + node;
					    if (!PureSingleton<HBattleNodeUtil>.instance.CheckRange(checkPos)) continue;
					    for (int i = 0; i < tempCount; i++)
					    {
						    var tempActor = tempList[i];
						    if (tempActor.actorInfo.cell.Equals(checkPos))
						    {
							    OutLog.BattleTimeLog("-----End  获取攻击范围内最近的目标", Time.time);

							    return GetBossNearest(tempActor.actorInfo.cell.ToPoint2(),actorInfo);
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
	    public static Point2 GetRecentlyEnemy(ETargetType targetType)
	    {

		    try
		    {
			    OutLog.BattleTimeLog("---Start  检测距离自己最近的敌人", Time.time);

			    for (int index = 0; index <= HBattleRule.NODE_MAX; index++)
			    {
				    var nodeList = AppendNode(index);
				    var nodeCount = nodeList.Count;
				    for (int j = 0; j < nodeCount; j++)
				    {
					    var node = nodeList[j];

					    var checkVector = curActorInfo.cell + node;
					    if (!PureSingleton<HBattleNodeUtil>.instance.CheckRange(checkVector)) continue;
					    var tempActor =
						    HBattleAttackTargetUtil.GetPosActor(checkVector,
							    targetType);
					    if (tempActor)
					    {
						    OutLog.BattleTimeLog("-----End  检测距离自己最近的敌人", Time.time);

						    return GetBossNearest(tempActor.actorInfo.cell.ToPoint2(),curActorInfo);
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
	    public static List<Point2> GetTargetNearbyVacancy2(HBattleActorInfo actorInfo,Vector2 targetPos)
	    {
		    // Returns an empty list when already on the target or already in range, which MoveAi
		    // treats as no move.
		    if (actorInfo.cell.Equals(targetPos)) return new List<Point2>();
		    var selfState = GetTargetNearbyVacancy(actorInfo,targetPos);
		    if (selfState == actorInfo.cell) return new List<Point2>();
		    try
		    {
			    // First pathfinding call passes true; if the reachable end is occupied or too
			    // short, it retries with false.
			    List<Point2> tempList = HAStar.SeekRoad(actorInfo, selfState,actorInfo.camp, true);
			    // With no path, moves to the reachable cell closest to the destination instead.
			    if (tempList.Count == 0)
			    {
				    List<Vector2> moveNode = HBattleMoveUtil.GetMoveNode(actorInfo);
				    Vector2 vector = HBattleMoveUtil.GetClosestToTheTarget(moveNode,selfState);
				    return HBattleMoveUtil.GetStarStateToList(vector);
			    }
            
			    if (tempList.Count > 1)
			    {
				    List<Point2> tempList2 = HBattleMoveUtil.GetCanMoveTarget(tempList, actorInfo.movement);
				    GetCanMoveList(tempList2);

				    // A path shorter than two points after trimming, or still ending on an
				    // occupied cell, triggers the retry.
				    if (tempList2.Count < 2 ||
				        PureSingleton<HBattleActorMgr>.instance.GetPositionTarget(tempList2[tempList2.Count - 1].ToVector2()))
				    {
					    tempList = HAStar.SeekRoad(actorInfo, selfState, actorInfo.camp, false);
					    if (tempList.Count == 0)
					    {
						    List<Vector2> moveNode = HBattleMoveUtil.GetMoveNode(actorInfo);
						    Vector2 vector = HBattleMoveUtil.GetClosestToTheTarget(moveNode,selfState);
						    return HBattleMoveUtil.GetStarStateToList(vector);
					    }
					    tempList2 = HBattleMoveUtil.GetCanMoveTarget(tempList, actorInfo.movement);
					    GetCanMoveList(tempList2);
				    }

				    return tempList2;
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
			    var tempActor =  PureSingleton<HBattleActorMgr>.instance.GetPositionTarget(targetPos);
			    if (tempActor == null)return targetPos;
			    var tempList = new List<Vector2>();
			    // Candidate cells are those from which the attack or active skill, if still
			    // unused, would reach the target; if both are used the list is empty.
			    if (!actorInfo.attackSkillEnd)
			    {
				    tempList = HSkillUtil.GetSkillRangeList(tempActor.actorInfo.altitude,actorInfo.attackSkill, targetPos);
			    }
			    if (!actorInfo.activeSkillEnd)
			    {
				    tempList.AddRange(HSkillUtil.GetSkillRangeList(tempActor.actorInfo.altitude,actorInfo.activeSkill, targetPos));
			    }

			    // Staying put is preferred when the unit can already hit the target from its cell.
			    if (tempList.Contains(actorInfo.cell))return actorInfo.cell;
			    return  HBattleMoveUtil.GetClosestToTheTarget(FilterActor(tempList),actorInfo.cell);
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
		    var tempActor =  PureSingleton<HBattleActorMgr>.instance.GetPositionTarget((int)targetPos.x,(int)targetPos.y);
		    if (tempActor)
		    {
			    // An inactive actor on the cell does not count as occupying it.
			    if (!tempActor.gameObject.activeSelf)return targetPos;
			    try
			    {
				    OutLog.BattleTimeLog("---Start  获取目标附近的空位", Time.time);
                   
				    Dictionary<int, Dictionary<int, HAStarState>> tempDir =
					    PureSingleton<HBattleNodeUtil>.instance.GetActorNodes();
				    for (int index = 0; index <= HBattleRule.NODE_MAX; index++)
				    {
					    List<Vector2> tempAppendNode = AppendNode(index);
					    for (int i = 0, count = tempAppendNode.Count; i < count; i++)
					    {
						    var vector = tempAppendNode[i];
						    var tempState = vector + targetPos;
						    if (!PureSingleton<HBattleNodeUtil>.instance.CheckRange(tempState))
						    {
							    continue;
						    }
						    HAStarState tempActorState = PureSingleton<HBattleNodeUtil>.instance.GetNodeState(tempState,tempDir);
						    if (tempActorState.type == EAStarState.EAStarState_Empty) return tempState;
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
			    list.ForEach((vector) =>
			    {
				    if (PureSingleton<HBattleActorMgr>.instance.GetPositionTarget(vector) == null)
				    {
					    result.Add(vector);
				    }
			    });
			    // Clears the caller's list as a side effect; only the filtered copy survives.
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
                index = index<0?0:index;
                if (_appendNode == null || _appendNodeSize != new Vector2(mapInfo.width, mapInfo.height))
                {
	                OutLog.BattleTimeLog("---Start  初始化AppendNode", Time.time);
                    _appendNodeSize = new Vector2(mapInfo.width, mapInfo.height);
                    _appendNode = new List<List<Vector2>>();
                    for (int i = 0; i <= HBattleRule.NODE_MAX; i++)
                    {
                        _appendNode.Add(new List<Vector2>());
                    }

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
		
                // Indices beyond NODE_MAX give an empty list.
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

					    // Diagonal quadrants fill the whole rectangle, including cells on the
					    // axes, which the Contains check keeps from duplicating.
					    Vector2 temp = new Vector2(addedX * i, addedY * j);
					    if(Mathf.Abs(temp.x) > mapInfo.width || Mathf.Abs(temp.y) >mapInfo.height)continue;
					    int AbsSum = (int) temp.AbsSum(); 
					    // Offsets whose Manhattan distance exceeds NODE_MAX are dropped.
					    if (mAppendNode.Count > AbsSum && !mAppendNode[AbsSum].Contains(temp))
					    {
						    mAppendNode[AbsSum].Add(temp);
					    }
				    }
			    }
		    }
		    else
		    {
			    for (int i = 0; i <= HBattleRule.NODE_MAX; i++)
			    {
				    Vector2 temp = new Vector2(addedX * i, addedY * i);
				    if(Mathf.Abs(temp.x) > mapInfo.width || Mathf.Abs(temp.y) >mapInfo.height)continue;
				    int AbsSum = (int) temp.AbsSum(); 
				    if (mAppendNode.Count > AbsSum && !mAppendNode[AbsSum].Contains(temp))
				    {
					    mAppendNode[AbsSum].Add(temp);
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
		    var tempActor =  PureSingleton<HBattleActorMgr>.instance.GetPositionTarget(targetPos.ToVector2());
		    if (tempActor && tempActor.actorInfo.isLargeBoss)
		    {
			    // For a large boss the point becomes its surrounding grid cell nearest the
			    // attacker.
			    return   HBattleMoveUtil.GetClosestToTheTarget(tempActor.actorInfo.GetGridRound9(),attackInfo.cell).ToPoint2();
		    }
		    return targetPos;
	    }
	    
	    
	    /// <summary>
	    /// Trims occupied cells from the path end but always keeps at least two points.
	    /// </summary>
	    private static void GetCanMoveList(List<Point2> list)
	    {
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
		    if (curActorInfo.isOur) return PureSingleton<HBattleActorMgr>.instance.roleList;
		    return PureSingleton<HBattleActorMgr>.instance.enemyList;
	    }
	    
	    private static List<HBattleActor> GetEnemyList() 
	    {
		    // Enemies of an enemy unit are the role list, otherwise the enemy list.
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
