/*
 * Plays one AI group step by step: each NextStepAi call waits a delay of 80 on the map's
 * scaleTimeMgr, then pops the front EAIType and executes it. Find steps only pick a target cell;
 * move and skill steps act on that cell. A step that is skipped or fails advances at once, while
 * an action that starts leaves the group paused until HBattleAIMgr resumes it through NextStepAi.
 * An emptied group, or idleEnd on the actor, runs the completion handler.
 */
using System.Collections.Generic;
using battle;
using UnityEngine;


public class HBattleAIStep
{
	private List<EAIType> aiList;
	Handler handler;
	/// <summary>
	/// Target cell shared by every step of one group; steps fill it only while it is null, so the
	/// first find or skill lookup wins until SetAiList resets it.
	/// </summary>
	Point2 targetActorPos;

	public HBattleAIStep()
	{
	}

	public void SetAiList(List<EAIType> mAiList, Handler mHandler)
	{
		// Cleared per group so a target chosen in the previous group is not reused.
		targetActorPos = null;
        aiList = mAiList;
		handler = mHandler;
        NextStepAi();
    }

    public void NextStepAi()
	{
		
		HBattleMap.scaleTimeMgr.DoOnce(80, ()=>{
			if (aiList == null ||aiList.Count == 0  || curActorInfo.idleEnd)
			{
				OutLog.BattleAiLog("---[AI]---一个AI组执行完成");
				if (handler != null) handler();
				return;
			}
			var aiType = aiList[0];
			aiList.RemoveAt(0);
			ExecuteStep(aiType);
		});
		
		
	}

	void ExecuteStep(EAIType aiType)
	{
		OutLog.BattleAiLog("---[AI]---执行单步AI，AI类型：", aiType.ToString(),"未执行AI列表：",Util.ToJson(aiList));
		switch (aiType)
		{
			case EAIType.Idle://无动作，结束AI
				// Setting idleEnd makes the next deferred check end this group, and
				// HBattleAIMgr.NextStepAi then ends the whole AI.
				curActorInfo.idleEnd = true;
				NextStepAi();
				break;
			case EAIType.Move://按优先级移动
				if (targetActorPos == null)targetActorPos = HBattleAIUtil.GetNearestEnemy(ETargetType.EnemySingle);
				// A move that cannot start (already moved, no enemy found, or a path of one point
				// or less) is skipped rather than waited for.
				if (curActorInfo.moveEnd || targetActorPos == null || !MoveAi())
				{
					NextStepAi();
				}
				break;
			case EAIType.UseActiveSpiritSkill1://使用气力技能1
				if (curActorInfo.activeSpiritSkill1End)NextStepAi();
				else
				{
					if (targetActorPos == null)targetActorPos = HBattleAIUtil.GetAttackAndExplodeRangeTarget(curActorInfo.activeSpiritSkill1);
					// If the skill starts, the group stays paused here; each skill case below
					// follows the same pattern.
					if (targetActorPos == null || !SkillAi(EActorAction.ActiveSpirit1, curActorInfo.activeSpiritSkill1))
					{
						NextStepAi();
					}
				}
				break;
			case EAIType.UseActiveSpiritSkill2://使用气力技能2
				if (curActorInfo.activeSpiritSkill2End)NextStepAi();
				else
				{
					if (targetActorPos == null)targetActorPos = HBattleAIUtil.GetAttackAndExplodeRangeTarget(curActorInfo.activeSpiritSkill2);
					if (targetActorPos == null || !SkillAi(EActorAction.ActiveSpirit2, curActorInfo.activeSpiritSkill2))
					{
						NextStepAi();
					}
				} 
				break;
			case EAIType.UseAttackSkill://使用技能攻击
				if (curActorInfo.attackSkillEnd)NextStepAi();
				else
				{
					if (targetActorPos == null)targetActorPos = HBattleAIUtil.GetAttackAndExplodeRangeTarget(curActorInfo.attackSkill);
					if (targetActorPos == null || !SkillAi(EActorAction.Attack, curActorInfo.attackSkill))
					{
						NextStepAi();
					}
				}
				break;
			case EAIType.UseActiveSkill://使用筋斗技能
				if (curActorInfo.activeSkillEnd)NextStepAi();
				else
				{
					if (targetActorPos == null)targetActorPos = HBattleAIUtil.GetAttackAndExplodeRangeTarget(curActorInfo.activeSkill);
					if (targetActorPos == null || !SkillAi(EActorAction.Active, curActorInfo.activeSkill))
					{
						NextStepAi();
					}
				}
				break;
			case EAIType.UseSuperSkill://使用必杀
				if (curActorInfo.superSkillEnd)NextStepAi();
				else
				{
					if (targetActorPos == null)targetActorPos = HBattleAIUtil.GetAttackAndExplodeRangeTarget(curActorInfo.superSkill);
					if (targetActorPos == null || !SkillAi(EActorAction.Super, curActorInfo.superSkill))
					{
						NextStepAi();
					}
				}
				break;
            case EAIType.FindMaxFighting://战斗力最高的机体
				if (targetActorPos == null)targetActorPos = HBattleAIUtil.GetEnemyMaxFighting();
				NextStepAi();
				break;
			case EAIType.FindMinFighting://战斗力最低的机体
				if (targetActorPos == null)targetActorPos = HBattleAIUtil.GetEnemyMinFighting();
				NextStepAi();
				break;
			case EAIType.FindEnemyMinHp://敌方HP损失最多的一方
				if (targetActorPos == null)targetActorPos = HBattleAIUtil.GetEnemyMinHp();
				NextStepAi();
				break;
			case EAIType.FindOurHp60://我方HP小于60%
				if (targetActorPos == null)targetActorPos = HBattleAIUtil.GetOurMinHp();
				NextStepAi();
				break;

		}
	}

	bool SkillAi(EActorAction curAction, HSkillInfo skillInfo)
	{
		OutLog.BattleAiLog("---[AI]---技能可用SkillAi",curAction.ToString());
		if (targetActorPos == null)return false;
		OutLog.BattleAiLog("---[AI]---有目标，播放技能SkillAi",curAction.ToString());
		// The quad manager's attackRangeList is set to the skill's range before the explode range
		// is shown and the action runs at the target cell.
		PureSingleton<HBattleQuadMgr>.instance.attackRangeList = HSkillUtil.GetSkillRangeList(curActorInfo, skillInfo);
		HSkillUtil.ShowExplodeRange(curActorInfo, skillInfo, HSkillUtil.GetSkillRangeList(curActorInfo, skillInfo));
		return PureSingleton<HActorActionMgr>.instance.ExecuteAction(curAction, targetActorPos.ToVector2());
	}

	bool MoveAi()
	{
		var path = HBattleAIUtil.GetPathToNearbyVacancy(curActorInfo, targetActorPos.ToVector2());
		OutLog.BattleAiLog("---[AI]---移动 MoveAi，获取到移动点：",Util.ToJson(targetActorPos));
		// A path of zero or one point means there is no cell to move to.
		if (path.Count <= 1)
		{
			return false;
		}
		OutLog.BattleAiLog("---[AI]---移动点可移动，执行移动");
		curActorInfo.curAction = EActorAction.Move;
		return PureSingleton<HActorActionMgr>.instance.AiExecuteMove(path);
	}
	
	/// <summary>
	/// Checked by HBattleAIMgr.ContinuePlayAi to choose between the next group and the next step of
	/// this one.
	/// </summary>
	public bool IsEnd() { return aiList == null || aiList.Count == 0; }

	public HBattleActorInfo curActorInfo
	{
		get
		{
			return PureSingleton<HBattleDataMgr>.instance.curActorInfo;
		}
	}
}
