/*
 * Routes battle network messages to the battle managers by command id. ProcessNetMessage first
 * hides the waiting indicator, then switches on the command. Replies to client requests (card
 * move, skill use, expression, surrender, scene entry, replay) are parsed for a result code and
 * stop on failure. Server pushes (init, move, attack, round, big round, battle end, taunt, wave
 * change) are parsed and handed to singleton managers. HBattleDataMgr's IsBattleing and
 * IsBattleScene flags decide whether most in-battle pushes take effect, and the clientJson
 * argument is never read.
 */
using MilitaryCmdProto.Battle;
using battle;
using UnityEngine;


public class HBattleReception : NetBaseReception<HBattleReception>, INetReception
{
    /// <summary>
    /// mCmd is cast to EBattleCmd, and a value with no matching case only hides the waiting
    /// indicator. Each case deserializes json into its own message type with Util.ToObject, so the
    /// payload shape is chosen by the command id.
    /// </summary>
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        // Runs before any parsing, so every reply clears the waiting overlay, including failed
        // replies and unknown commands.
        UIWaiting.Hide();
        switch ((EBattleCmd)mCmd)
        {
            case EBattleCmd.CARD_MOVE:
                CardMoveSVo cardMoveSVo = Util.ToObject<CardMoveSVo>(json);
                OutLog.BattleLog("-----请求返回,卡牌移动_" + json);
                // This reply carries only a result code, and movement itself is played from
                // PUSH_CARD_MOVE. A failure goes through BattleErrorTry, which logs and may reset
                // auto play, instead of showing the player a tip.
                if (cardMoveSVo.result != EResultCode.Success)
                {
                    BattleErrorTry("卡牌移动返回报错", cardMoveSVo.result);
                    return;
                }
                break;
            case EBattleCmd.USE_SKILL:
                OutLog.BattleLog("-----请求返回,使用技能_" + json, json);
                UseSkillSVo useSkillSVo = Util.ToObject<UseSkillSVo>(json);
                // Handled like a card move failure: logged through BattleErrorTry, with no tip
                // shown to the player.
                if (useSkillSVo.result != EResultCode.Success)
                {
                    BattleErrorTry("卡牌使用技能返回报错", useSkillSVo.result);
                    return;
                }
                break;
            case EBattleCmd.CARD_ROUND_OVER:
                // The round-over reply is only logged; its payload is never deserialized.
                OutLog.BattleLog("-----请求返回,卡牌回合结束", json);
                break;
            case EBattleCmd.SEND_EXPRESSION:
                OutLog.BattleLog("-----请求返回,发送嘲讽表情", json);
                SendExpressionSVo SendExpressionSVo = Util.ToObject<SendExpressionSVo>(json);
                if (SendExpressionSVo.result != EResultCode.Success)
                {
                    // Expression, surrender, scene-entry and replay failures are shown to the
                    // player through TipResult, unlike move and skill failures.
                    NetResultCode.TipResult(SendExpressionSVo.result);
                    return;
                }
                break;
            case EBattleCmd.SURRENDER:
                OutLog.BattleLog("-----请求返回,投降", json);
                SurrenderSVo SurrenderSVo = Util.ToObject<SurrenderSVo>(json);
                if (SurrenderSVo.result != EResultCode.Success)
                {
                    // The battle goes on: Surrender cleared the flag when it sent the request.
                    PureSingleton<HBattleDataMgr>.instance.IsBattleing = true;
                    NetResultCode.TipResult(SurrenderSVo.result);
                    return;
                }
                break;

            case EBattleCmd.ENTER_BATTLE_SECNE:
                OutLog.BattleLog("-----请求返回,请求进入战斗场景", json);
                EnterBattleSceneSVo EnterBattleSceneSVo = Util.ToObject<EnterBattleSceneSVo>(json);
                if (EnterBattleSceneSVo.result != EResultCode.Success)
                {
                    NetResultCode.TipResult(EnterBattleSceneSVo.result);
                    return;
                }
                break;
            case EBattleCmd.STARTBATTLE:
                OutLog.BattleLog("-----请求返回,开始战斗", json);
                // The start reply is dropped unless the client is in the battle scene. The map
                // info records the start data before HBattleProcessMgr is told, so the process
                // manager sees the updated round state.
                if (PureSingleton<HBattleDataMgr>.instance.IsBattleScene)
                {
                    StartBattleSVo startBattleSVo = Util.ToObject<StartBattleSVo>(json);
                    PureSingleton<HBattleDataMgr>.instance.mapInfo.RequestStartBattle(startBattleSVo);
                    PureSingleton<HBattleProcessMgr>.instance.ReceptionStartBattle();
                }
                break;

            case EBattleCmd.PUSH_INIT_BATTLE:
                OutLog.BattleLog("-----推送初始化战场_" + json);
                BattleInitPushSVo battleInitPushSVo = Util.ToObject<BattleInitPushSVo>(json);
                // A fresh arena battle (battleType JJC with reconnection false) goes to
                // UIJJCDataMgr. Every other case goes to HBattleDataMgr.SetBattleData, including a
                // JJC reconnection: JJC plus reconnection true takes the else branch.
                if (battleInitPushSVo.battleType == battle.EBattleType.JJC && !battleInitPushSVo.reconnection)
                {
                    PureSingleton<UIJJCDataMgr>.instance.SetJJCBattleDtatVo(battleInitPushSVo);

                }
                else
                {
                    PureSingleton<HBattleDataMgr>.instance.SetBattleData(battleInitPushSVo);
                }
                break;
            case EBattleCmd.PUSH_CARD_MOVE:
                OutLog.BattleLog("-----推送卡牌移动_" + json);
                // While IsBattleing is false, a move push is dropped without being parsed.
                if (PureSingleton<HBattleDataMgr>.instance.IsBattleing)
                {
                    CardMovePushSVo cardMovePushSVo = Util.ToObject<CardMovePushSVo>(json);
                    // isMove true plays the path forward; false hands the same path list to
                    // ExecuteBackMove.
                    if (cardMovePushSVo.isMove)
                    {
                        PureSingleton<HActorActionMgr>.instance.ExecuteMove(cardMovePushSVo.paths);
                    }
                    else
                    {
                        PureSingleton<HActorActionMgr>.instance.ExecuteBackMove(cardMovePushSVo.paths);
                    }
                }
                break;
            case EBattleCmd.PUSH_ATTACK:
                OutLog.BattleLog("-----推送技能攻击_" + json);
                if (PureSingleton<HBattleDataMgr>.instance.IsBattleing)
                {
                    CardAttackPushSVo CardAttackPushSVo = Util.ToObject<CardAttackPushSVo>(json);
                    // A new HBattleAttackPushMgr is created for each attack push, and nothing
                    // keeps it after the call.
                    new HBattleAttackPushMgr().AttackPush(CardAttackPushSVo);
                }
                break;

            case EBattleCmd.PUSH_ROUND_INFO:
                OutLog.BattleLog("-----推送卡牌回合出手_" + json);
                if (PureSingleton<HBattleDataMgr>.instance.IsBattleing)
                {
                    CardRoundPushSVo cardRoundPushSVo = Util.ToObject<CardRoundPushSVo>(json);
                    // Only records which group and card act next; round number and end time arrive
                    // with PUSH_BIG_ROUND_START.
                    PureSingleton<HBattleDataMgr>.instance.SetOffensiveCardId(cardRoundPushSVo.offensiveGroupId, cardRoundPushSVo.offensiveCardId);
                }
                break;

            case EBattleCmd.PUSH_BIG_ROUND_START:
                OutLog.BattleLog("-----推送大回合同步数据_" + json);
                if (PureSingleton<HBattleDataMgr>.instance.IsBattleing)
                {
                    SwitchSellGroupPushSVo SwitchSellGroupPushSVo = Util.ToObject<SwitchSellGroupPushSVo>(json);
                    PureSingleton<HBattleRoundMgr>.instance.BigRoundStartPush(SwitchSellGroupPushSVo);
                }
                break;
            // Battle-end pushes are not gated on IsBattleing, so they are handled even after that
            // flag is cleared. Arena and normal endings are recorded with TDGAUtil before the
            // process manager runs; friend PK and boss endings are not.
            case EBattleCmd.PUSH_BATTLE_END:
                OutLog.BattleLog("-----推送战斗结束_" + json);
                BattleEndSVo battleEndSVo = Util.ToObject<BattleEndSVo>(json);
                TDGAUtil.OnRecordTalkingData(battleEndSVo);
                PureSingleton<HBattleProcessMgr>.instance.PushJJCBattleEnd(battleEndSVo);
                break;
            case EBattleCmd.PUSH_BATTLE_END_FRIENDPK:
                OutLog.BattleLog("-----推送战斗结束_" + json);
                FriendPkBattleEndSVo friendPkBattleEndSVo = Util.ToObject<FriendPkBattleEndSVo>(json);

                PureSingleton<HBattleProcessMgr>.instance.PushFriendPkBattleEnd(friendPkBattleEndSVo);
                break;
            case EBattleCmd.PUSH_IS_ATUO:
                OutLog.BattleLog("-----推送敌方AI托管_" + json);
                PushIsAuto pushIsAuto = Util.ToObject<PushIsAuto>(json);
                // Set whatever the battle state is, so a push arriving outside a battle still
                // overwrites the flag.
                PureSingleton<HBattleDataMgr>.instance.enemyAutoAi = pushIsAuto.isAuto;
                break;
            case EBattleCmd.PUSH_TAUNT:
                OutLog.BattleLog("-----推送嘲讽_" + json);

                // Gated on IsBattleScene rather than IsBattleing. The sneer manager is notified
                // first, then the parsed payload is posted to message listeners.
                if (PureSingleton<HBattleDataMgr>.instance.IsBattleScene)
                {
                    PushTauntSVo pushTauntSVo = Util.ToObject<PushTauntSVo>(json);
                    PureSingleton<HBattleSneerMgr>.instance.PushSneer();
                    MessageCenter.PostMessage(EMessage.Battle_Push_Taunt, pushTauntSVo);
                }
                break;
            case EBattleCmd.PUSH_BATTLE_END_NORMAL:
                OutLog.BattleLog("-----推送战斗结束(普通)_" + json);
                NormalBattleEndSVo normalBattleEndSVo = Util.ToObject<NormalBattleEndSVo>(json);
                TDGAUtil.OnRecordTalkingData(normalBattleEndSVo);
                PureSingleton<HBattleProcessMgr>.instance.PushCommonBattleEnd(normalBattleEndSVo);
                break;
            case EBattleCmd.PUSH_BATTLE_END_BOSS:
                OutLog.BattleLog("-----推送战斗结束(Boss)_" + json);
                BossBattleEndSVo BossBattleEndSVo = Util.ToObject<BossBattleEndSVo>(json);
                PureSingleton<HBattleProcessMgr>.instance.PushBattleEndBoss(BossBattleEndSVo);
                break;
            case EBattleCmd.PUSH_CHANGE_WAVE:
                OutLog.BattleLog("-----切换波_" + json);
                PushChangeWaveSVo PushChangeWaveSVo = Util.ToObject<PushChangeWaveSVo>(json);
                // The wave number is passed through unchanged, with no battle-state check.
                PureSingleton<HBattleProcessMgr>.instance.SwitchWave(PushChangeWaveSVo.wave);
                break;
            case EBattleCmd.REPLAY_BATTLE:
                OutLog.BattleLog("-----播放战报_" + json);
                ReplayBattleSVo replayBattleSVo = Util.ToObject<ReplayBattleSVo>(json);
                // Replay data is initialized only on success; on failure the player gets a tip and
                // HReplayBattleMgr is left untouched.
                if (replayBattleSVo.result != EResultCode.Success)
                {
                    NetResultCode.TipResult(replayBattleSVo.result);
                    return;
                }
                PureSingleton<HReplayBattleMgr>.instance.InitReplayData(replayBattleSVo);
                break;

        }


    }
    /**
     * 战斗出错
     */
    private void BattleErrorTry(string tips, EResultCode result)
    {
        // Joins the caller's text with the text for the result code and logs it as an error. No
        // tip is shown to the player.
        string str = tips + "，请检查代码；结果码：" + NetResultCode.GetCodeText(result);
        OutLog.LogError(str);
        // Only when autoAI is on is HBattleAutoMgr switched to its idle state; manual play gets
        // just the log line.
        if (PureSingleton<HBattleDataMgr>.instance.autoAI)
        {
            PureSingleton<HBattleAutoMgr>.instance.SwitchIdleState();
        }
    }

}
