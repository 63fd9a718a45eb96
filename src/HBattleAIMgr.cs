/*
 * Runs a battle actor's automatic turn. A randomly picked AI of the current actor yields a list of
 * action groups, and each group is handed in turn to an HBattleAIStep, whose completion callback
 * pulls the next group. Running out of groups, or idleEnd being set on the actor, clears the list
 * and switches HBattleAutoMgr to idle.
 */
using battle;
using System.Collections.Generic;
using UnityEngine;

public class HBattleAIMgr : PureSingleton<HBattleAIMgr>, IDispose
{
	List<List<EAIType>> aiList;
	
	HBattleAIStep aiStep;
	public HBattleAIMgr()
	{
		PureSingleton<HBattleDataMgr>.instance.mgrList.Add(this);
		aiStep = new HBattleAIStep();
	}


	public void StartPlayAi()
	{
		OutLog.BattleAiLog("---[AI]---开始播放AI");
		var ai = curActorInfo.RandomAi();
		if (ai == null)
		{
			PureSingleton<HBattleAutoMgr>.instance.SwitchIdleState();
			return;
		}
		aiList = ai.GetAiList();
		NextStepAi();
	}

	public void ActionExecuteFail()
	{
		OutLog.BattleAiLog("---[AI]---技能释放失败时执行后续AI");
		// Does nothing unless auto AI is on; a failed skill then resumes the current group, or
		// ends the turn when no AI is playing.
		if (!PureSingleton<HBattleDataMgr>.instance.autoAI) return;
		if (isAiPlaying) ContinuePlayAi();
		else AiPlayFinish();
	}

	public void ContinuePlayAi()
	{
		OutLog.BattleAiLog("---[AI]---继续上次未完AI执行");
		if (!isAiPlaying) return;
		if (aiStep.IsEnd()) NextStepAi();
		else aiStep.NextStepAi();
	}

	void NextStepAi()
	{
		if (aiList == null ||aiList.Count == 0 || curActorInfo.idleEnd)
		{
			AiPlayFinish();
			return;
		}
		// Groups are consumed front to back and removed; isAiPlaying stays true until AiPlayFinish.
		var group = aiList[0];
		aiList.RemoveAt(0);
		aiStep.SetAiList(group, NextStepAi);
	}


	void AiPlayFinish()
	{
		OutLog.BattleAiLog("---[AI]---Ai执行完成,当前卡牌组：",curActorInfo.groupId,"当前卡牌ID：",curActorInfo.cardId);
		aiList = null;
		PureSingleton<HBattleAutoMgr>.instance.SwitchIdleState();
	}
	
	
	public bool isAiPlaying
	{
		get
		{
			return aiList != null;
		}
	} 
	public void Dispose()
	{
		aiList = null;
	}

	public HBattleActorInfo curActorInfo
	{
		get
		{
			return PureSingleton<HBattleDataMgr>.instance.curActorInfo;
		}
	}
}
