/*
 * These tests enter a battle through the canned battle.json replies, feed server pushes in through
 * Frame, and capture the requests the client writes to the console with Sent. Most tests begin
 * with Enter and then read or change the live actor info through Card. After a card is moved or
 * changed by hand, the tests call SetOffensiveCardId so the current actor's options are worked out
 * again. Points are compared as "x,y" strings through P. Map cells run from 1 to the map width, as
 * the range test at the map corner shows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using battle;
using MilitaryCmdProto.Battle;
using UIFramework;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The battle. battle.json answers the enter request with the init push (map 1: 8x8, wall at (4,3),(4,4);
    // ours, group 1: Swordsman 1 at (2,2), Archer 2 at (2,3), Mage 3 at (2,5); the robot group 2: Slime 101 (lv 1) at
    // (5,5), Slime 102 (lv 3) at (7,2), and a second wave with Slime 103), the start request with Swordsman 1 to act,
    // and a replay. The tests hand the other pushes to the dispatcher and read the requests from the battle log.
    public class BattleTests : IDisposable
    {
        /// <summary>Each test leaves the battle, so the tests after it are back in the main city.</summary>
        public void Dispose()
        {
            if (Data.IsBattleScene)
            {
                HBattleExitUtil.ExitBattle();
                // A fifth of a second of frames lets the return to the main city finish before the
                // next test begins.
                GameRun.Run(0.2f);
            }
        }

        static HBattleDataMgr Data
        {
            get { return PureSingleton<HBattleDataMgr>.instance; }
        }

        static HActorActionMgr Act
        {
            get { return PureSingleton<HActorActionMgr>.instance; }
        }

        static HBattleActorInfo Card(long id)
        {
            // Searches the actors of both sides by cardId and returns the live info object, so a
            // test can move a card or change its hp and the battle code sees the change.
            return PureSingleton<HBattleActorMgr>.instance.AllActors().Find(a => a.actorInfo.cardId == id).actorInfo;
        }

        static Vector2 V(int x, int y)
        {
            return new Vector2(x, y);
        }

        static string P(Point2 p)
        {
            // A null point gives null, so a missing target compares as null instead of throwing.
            return p == null ? null : p.x + "," + p.y;
        }

        static long[] Ids(List<HBattleActor> actors)
        {
            return actors.Select(a => a.actorInfo.cardId).ToArray();
        }

        static void Frame(EBattleCmd cmd, string json)
        {
            // Single quotes become double ones so JSON can be written inline; an apostrophe inside
            // a value would be turned too.
            GameSocket.Instance.clientCallback.ProcessNetMessage(new Msg { module = (int)ENetModule.Battle, cmd = (int)cmd, json = json.Replace('\'', '"') }, null);
        }

        /// <summary>Runs act and then frames for that long; the requests sent meanwhile, as "XxxCVo:{json}".</summary>
        static List<string> Sent(Action act, float seconds)
        {
            StringWriter log = new StringWriter();
            TextWriter old = Console.Out;
            // Everything written to Console.Out during act and the frames is captured; the old
            // writer is put back in finally even if act throws.
            Console.SetOut(log);
            try
            {
                act();
                GameRun.Run(seconds);
            }
            finally
            {
                Console.SetOut(old);
            }
            // Keeps the lines holding "CVo:" and, from each, the text after the first ';', trimmed
            // of the '\r' a '\n' split leaves; a line with no ';' gives IndexOf −1 and so is kept
            // whole.
            return log.ToString().Split('\n').Where(l => l.Contains("CVo:")).Select(l => l.Substring(l.IndexOf(';') + 1).Trim()).ToList();
        }

        /// <summary>As the preset team's battle button: the init push loads scene Battle, the start reply starts the turn.</summary>
        static void Enter()
        {
            // Logs in only when not already in the game, so a test can enter again after leaving a
            // battle without a second login.
            if (!UIMainCityDataMgr.isGameing)
            {
                GameRun.LogIn("login.json");
            }
            // The replies are loaded before the request, so the enter and start requests are
            // answered from battle.json.
            GameRun.Replies("battle.json");
            HBattleRequest.EnterBattleScene(EBattleType.Main, PlayerData.playerVo.GetBattleGroup());
            // IsBattleing turns true only after the init push and the start reply; the wait allows
            // up to 10.
            Assert.True(GameRun.RunUntil(() => Data.IsBattleing, 10), "the battle did not start");
        }

        [Fact]
        public void Enter_InitPushBuildsTheMapAndArmies_StartReplyGivesTheTurn()
        {
            // A limit of 0 still captures both requests, because Enter itself runs frames until
            // the battle starts.
            List<string> sent = Sent(Enter, 0);
            Assert.Equal("Battle", UnityHost.ActiveScene);
            Assert.Equal(8, Data.mapInfo.width);
            Assert.Equal(new long[] { 1, 2, 3 }, Ids(PureSingleton<HBattleActorMgr>.instance.roleList));
            Assert.Equal(new long[] { 101, 102 }, Ids(PureSingleton<HBattleActorMgr>.instance.enemyList));
            Assert.Contains(sent, s => s.StartsWith("EnterBattleSceneCVo:{\"battleType\":1,"));
            Assert.Contains(sent, s => s.StartsWith("StartBattleCVo:{\"ourarmy\":[{\"groupId\":1,\"cardId\":1,"));
            Assert.Same(Card(1), Data.curActorInfo);
            // The actor object is named by group and cardId; Slime 101's cell (5,5) is placed at
            // 4.5 on x and z.
            Assert.Equal(new Vector3(4.5f, 0, 4.5f), GameObject.Find("Actor_2_101").transform.localPosition);
        }

        [Fact]
        public void Turn_MoveThenSkillInRange_RoundOver_BigRoundResyncs()
        {
            Enter();
            // From (2,2) the Slime at (7,2) is out of the attack range, so the action is refused
            // and nothing is sent.
            Assert.False(Act.ExecuteAction(EActorAction.Attack, V(7, 2)));
            string path = "[{'x':2,'y':2},{'x':3,'y':2},{'x':4,'y':2},{'x':5,'y':2},{'x':6,'y':2}]";
            // AiExecuteMove only sends the CardMove request; the actor moves when the
            // PUSH_CARD_MOVE push is handled, and 1.2 of frames lets the walk finish.
            List<string> sent = Sent(() => Act.AiExecuteMove(StringUtil.StringToPoint2("2,2|3,2|4,2|5,2|6,2")), 0);
            Assert.Equal(("CardMoveCVo:{'groupId':1,'cardId':1,'isMove':true,'paths':" + path + "}").Replace('\'', '"'), sent.Single());
            Frame(EBattleCmd.PUSH_CARD_MOVE, "{'isMove':true,'paths':" + path + "}");
            GameRun.Run(1.2f);
            Assert.Equal(V(6, 2), Card(1).cell);
            Assert.True(Card(1).moveEnd);

            // From (6,2) the target (7,2) is a neighbouring cell, so the attack is accepted and
            // goes out as one UseSkill request with skillType 1.
            sent = Sent(() => Assert.True(Act.ExecuteAction(EActorAction.Attack, V(7, 2))), 0);
            Assert.Equal("UseSkillCVo:{\"x\":7,\"y\":2,\"groupId\":1,\"attacks\":[{\"cardId\":1,\"skillType\":1,\"attackType\":0}]}", sent.Single());
            Frame(EBattleCmd.PUSH_ATTACK, "{'attackGroupId':1,'mainAttackCardId':1,'attackSkillType':1,'attackSVolist':[{'attackDamgeVo':{'groupId':1,'cardId':1,'skillId':101,'mp':100},"
                + "'defenDamageVos':[{'groupId':2,'cardId':102,'skillId':101,'dhp':200}]}]}");
            GameRun.Run(1);
            // 200 damage leaves Slime 102 at 300 hp.
            Assert.Equal(300, Card(102).hp);
            Assert.True(Card(1).attackSkillEnd);

            // Switching the auto manager to idle ends the card's round and sends CardRoundEnd.
            sent = Sent(PureSingleton<HBattleAutoMgr>.instance.SwitchIdleState, 0);
            Assert.Equal("CardRoundEndCVo:{\"groupId\":1,\"cardId\":1}", sent.Single());
            // PUSH_ROUND_INFO hands the turn to card 2 at once.
            Frame(EBattleCmd.PUSH_ROUND_INFO, "{'offensiveGroupId':1,'offensiveCardId':2}");
            Assert.Same(Card(2), Data.curActorInfo);
            Frame(EBattleCmd.PUSH_BIG_ROUND_START, "{'offensiveGroupId':1,'offensiveCardId':3,'currRound':2,'enemyCards':[{'groupId':2,'cardId':102,'baseCardId':101,"
                + "'configSource':2,'level':3,'maxHp':500,'hp':250,'x':7,'y':3}]}");
            // PUSH_BIG_ROUND_START moves to round 2, overwrites the enemy's hp and cell from the
            // push (250 hp at (7,3)) and gives the turn to card 3.
            Assert.Equal(2, Data.mapInfo.currRound);
            Assert.Equal(250, Card(102).hp);
            Assert.Equal(V(7, 3), Card(102).cell);
            Assert.Same(Card(3), Data.curActorInfo);
        }

        [Fact]
        public void AutoAi_RobotFindsTheWeakest_MovesIntoReach_Attacks_EndsItsRound()
        {
            Enter();
            // On the robot side's round the client runs the robot's AI itself: within 1 of frames
            // it picks the Mage at (2,5) and sends a three-point path from (5,5) to (3,5), next to
            // it.
            List<string> sent = Sent(() => Frame(EBattleCmd.PUSH_ROUND_INFO, "{'offensiveGroupId':2,'offensiveCardId':101}"), 1);
            string path = "[{'x':5,'y':5},{'x':4,'y':5},{'x':3,'y':5}]";
            Assert.Equal(("CardMoveCVo:{'groupId':2,'cardId':101,'isMove':true,'paths':" + path + "}").Replace('\'', '"'), sent.Single());

            sent = Sent(() => Frame(EBattleCmd.PUSH_CARD_MOVE, "{'isMove':true,'paths':" + path + "}"), 1);
            // Once the move push is handled, the robot attacks the Mage's cell (2,5).
            Assert.Equal("UseSkillCVo:{\"x\":2,\"y\":5,\"groupId\":2,\"attacks\":[{\"cardId\":101,\"skillType\":1,\"attackType\":0}]}", sent.Single());

            sent = Sent(() => Frame(EBattleCmd.PUSH_ATTACK, "{'attackGroupId':2,'mainAttackCardId':101,'attackSkillType':1,'attackSVolist':[{'attackDamgeVo':"
                + "{'groupId':2,'cardId':101,'skillId':101},'defenDamageVos':[{'groupId':1,'cardId':3,'skillId':101,'dhp':100,'mp':200}]}]}"), 1.5f);
            // After the attack push plays, the robot ends its own round; 100 damage takes the Mage
            // from 800 to 700.
            Assert.Equal("CardRoundEndCVo:{\"groupId\":2,\"cardId\":101}", sent.Single());
            Assert.Equal(700, Card(3).hp);
            Assert.Equal(V(3, 5), Card(101).cell);
        }

        [Fact]
        public void Combo_PartnerAndSharedTargets_MergeRequest_PushPlaysAllParts()
        {
            Enter();
            Card(101).cell = V(3, 2);
            Card(102).cell = V(1, 1);
            // Slime 101 now sits next to the Swordsman and Slime 102 on a diagonal cell;
            // SetOffensiveCardId works out card 1's merge options again.
            Data.SetOffensiveCardId(1, 1);
            HSkillMergeMgr merge = PureSingleton<HSkillMergeMgr>.instance;
            Assert.True(Card(1).isCanMerge);
            Assert.Equal(new long[] { 2 }, Ids(merge.GetAttackList()));
            Assert.Equal(new long[] { 101 }, Ids(merge.GetTargetList()));
            // The Archer at (2,3) is the one neighbouring partner, and only 101 at (3,2) lies in
            // the shared range, so aiming at 102's diagonal cell (1,1) is refused.
            Assert.False(Act.ExecuteAction(EActorAction.Merge, V(1, 1)));
            List<string> sent = Sent(() => Assert.True(Act.ExecuteAction(EActorAction.Merge, V(3, 2))), 0);
            // The merge request lists the main attacker with attackType 0 and the partner with
            // attackType 1, both with skillType 3.
            Assert.Equal("UseSkillCVo:{\"x\":3,\"y\":2,\"groupId\":1,\"attacks\":[{\"cardId\":1,\"skillType\":3,\"attackType\":0},{\"cardId\":2,\"skillType\":3,\"attackType\":1}]}", sent.Single());

            List<string> hits = new List<string>();
            List<EPanelID> opened = new List<EPanelID>();
            Handler<DamageVo> onDamage = d => hits.Add(d.cardId + ":" + d.dhp);
            Handler<EPanelID, PanelData> onOpen = (id, d) => opened.Add(id);
            MessageCenter.AddMessage(EMessage.Battle_Add_Damage, onDamage);
            MessageCenter.AddMessage(EMessage.Open_View, onOpen);
            Frame(EBattleCmd.PUSH_ATTACK, "{'attackGroupId':1,'mainAttackCardId':1,'attackSkillType':3,'attackSVolist':["
                + "{'attackDamgeVo':{'groupId':1,'cardId':1,'skillId':102,'mp':100},'defenDamageVos':[{'groupId':2,'cardId':101,'skillId':102,'dhp':100}]},"
                + "{'attackDamgeVo':{'groupId':1,'cardId':2,'skillId':202,'mp':100},'defenDamageVos':[{'groupId':2,'cardId':101,'skillId':202,'dhp':100}]}],"
                + "'secondAttack':{'groupId':1,'cardId':1,'skillId':101,'mp':100},'secondDfDamageVos':[{'groupId':2,'cardId':101,'skillId':101,'dhp':50}],"
                + "'counterattack':{'groupId':2,'cardId':101,'skillId':101},'counterDfDamageVos':[{'groupId':1,'cardId':1,'skillId':101,'dhp':30,'mp':100}]}");
            Assert.True(Data.actorActive);
            // actorActive stays true while the parts play and turns false once all are done.
            Assert.True(GameRun.RunUntil(() => !Data.actorActive, 5));
            MessageCenter.RemoveMessage(EMessage.Battle_Add_Damage, onDamage);
            MessageCenter.RemoveMessage(EMessage.Open_View, onOpen);
            Assert.Equal(new[] { EPanelID.BattleBigMerge }, opened);
            // Each attacker part first reports its own entry with 0 damage and then its target's:
            // 1:0, 101:100, 2:0, 101:100, the second attack 1:0, 101:50, then the counter 101:0,
            // 1:30; BattleBigMerge opens once for the whole push.
            Assert.Equal(new[] { "1:0", "101:100", "2:0", "101:100", "1:0", "101:50", "101:0", "1:30" }, hits);
            // Slime 101 took 100 + 100 + 50 = 250, ending at 250 hp, and the Swordsman took 30,
            // ending at 1170.
            Assert.Equal(250, Card(101).hp);
            Assert.Equal(1170, Card(1).hp);
        }

        [Fact]
        public void SideChannels_WaveTauntSurrenderAutoFlag_EndPushesLeadBackToTheMainCity()
        {
            Enter();
            Frame(EBattleCmd.PUSH_IS_ATUO, "{'isAuto':true}");
            Assert.True(Data.enemyAutoAi);
            PushTauntSVo taunt = null;
            Handler<PushTauntSVo> onTaunt = t => taunt = t;
            MessageCenter.AddMessage(EMessage.Battle_Push_Taunt, onTaunt);
            // The taunt push is passed on as a Battle_Push_Taunt message carrying the expression
            // id.
            Frame(EBattleCmd.PUSH_TAUNT, "{'groupId':2,'expressionId':3}");
            MessageCenter.RemoveMessage(EMessage.Battle_Push_Taunt, onTaunt);
            Assert.Equal(3, taunt.expressionId);

            // A wave change swaps the enemy list for the next wave, Slime 103, and sends one
            // request whose deleteVo names the old enemies 101 and 102.
            List<string> sent = Sent(() => Frame(EBattleCmd.PUSH_CHANGE_WAVE, "{'wave':1}"), 0.5f);
            Assert.Equal(new long[] { 103 }, Ids(PureSingleton<HBattleActorMgr>.instance.enemyList));
            Assert.EndsWith("\"deleteVo\":[{\"groupId\":2,\"battleId\":101},{\"groupId\":2,\"battleId\":102}]}", sent.Single());
            // Surrender sends its request and stops the battle at once, before any reply.
            sent = Sent(() => HBattleRequest.Surrender(1), 0);
            Assert.Equal("SurrenderCVo:{\"groupId\":1}", sent.Single());
            Assert.False(Data.IsBattleing);
            // the server refuses: the battle goes on and the round end is sent
            Frame(EBattleCmd.SURRENDER, "{'result':1}");
            Assert.Equal("CardRoundEndCVo:{\"groupId\":1,\"cardId\":1}", Sent(() => HBattleRequest.CardRoundOver(1, 1), 0).Single());

            List<EPanelID> opened = new List<EPanelID>();
            Handler<EPanelID, PanelData> onOpen = (id, d) => opened.Add(id);
            MessageCenter.AddMessage(EMessage.Open_View, onOpen);
            // The player's side is group 1, so winnerGroup 2 on the friend-PK end is a loss and
            // opens BattleFail; each of the four end pushes opens one panel, in order.
            Frame(EBattleCmd.PUSH_BATTLE_END, "{'winnerGroup':1}");
            Frame(EBattleCmd.PUSH_BATTLE_END_FRIENDPK, "{'winnerGroup':2}");
            Frame(EBattleCmd.PUSH_BATTLE_END_BOSS, "{'bossId':1}");
            Frame(EBattleCmd.PUSH_BATTLE_END_NORMAL, "{'winnerGroup':1}");
            MessageCenter.RemoveMessage(EMessage.Open_View, onOpen);
            Assert.Equal(new[] { EPanelID.JJCBattleResult, EPanelID.BattleFail, EPanelID.BattleRecode, EPanelID.BattleWin }, opened);
            // After the end pushes the client returns to the Main scene by itself, so Dispose
            // finds no battle scene to exit.
            Assert.True(GameRun.RunUntil(() => UnityHost.ActiveScene == SceneRule.Main && GameRun.Find("MainCity") != null, 5), GameRun.Screen());
            Assert.False(Data.IsBattleScene);
        }

        [Fact]
        public void Replay_PlaysTheTauntThenTheSuper()
        {
            Enter();
            List<object> seen = new List<object>();
            Handler<PushTauntSVo> onTaunt = t => seen.Add(t.expressionId);
            Handler<EPanelID, PanelData> onOpen = (id, d) => seen.Add(id);
            MessageCenter.AddMessage(EMessage.Battle_Push_Taunt, onTaunt);
            MessageCenter.AddMessage(EMessage.Open_View, onOpen);
            // The replay is answered from battle.json and played out; the wait ends when Slime 102
            // reaches 350 hp, and the handlers are removed before any assert so a timeout leaves
            // none behind.
            HBattleRequest.ReplayBattle("v1");
            bool done = GameRun.RunUntil(() => Card(102).hp == 350, 6);
            MessageCenter.RemoveMessage(EMessage.Battle_Push_Taunt, onTaunt);
            MessageCenter.RemoveMessage(EMessage.Open_View, onOpen);
            Assert.True(done);
            Assert.Equal(new object[] { 3, EPanelID.BattleBigSuper }, seen);
        }

        [Fact]
        public void AStar_GoesAroundWallsAndEnemies_FriendsOnlyWhenNotStrict_CutToMovement()
        {
            Enter();
            HBattleActorInfo sword = Card(1);
            // The strict search treats the friendly Archer at (2,3) as blocked, so the path to
            // (2,4) detours through five points, while the loose search walks through it in three.
            Assert.Equal(5, HAStar.SeekRoad(sword, V(2, 4), sword.camp, true).Count);
            Assert.Equal("2,2 2,3 2,4", string.Join(" ", HAStar.SeekRoad(sword, V(2, 4), sword.camp, false).Select(P)));
            // A wall cell or an enemy's cell can't be reached in either mode.
            Assert.Empty(HAStar.SeekRoad(sword, V(4, 3), sword.camp, false));
            Assert.Empty(HAStar.SeekRoad(sword, V(5, 5), sword.camp, false));
            sword.cell = V(3, 4);
            List<Point2> path = HAStar.SeekRoad(sword, V(5, 4), sword.camp, true);
            // The walls at (4,3) and (4,4) force the path from (3,4) round through y = 2 to reach
            // (5,4).
            Assert.Equal("3,4 3,3 3,2 4,2 5,2 5,3 5,4", string.Join(" ", path.Select(P)));
            // Cut to the Swordsman's movement, the path keeps its first five points, start
            // included, ending at (5,2).
            Assert.Equal("3,4 3,3 3,2 4,2 5,2", string.Join(" ", HBattleMoveUtil.GetCanMoveTarget(path, sword.movement).Select(P)));
            List<Vector2> reach = HBattleMoveUtil.GetMoveNode(sword);
            // From (3,4) the reachable cells include (3,8), four steps along y, but not the wall
            // (4,3), the Archer's cell (2,3), or (6,5) beyond the walls and the Slime.
            Assert.Contains(V(3, 8), reach);
            Assert.DoesNotContain(V(4, 3), reach);
            Assert.DoesNotContain(V(2, 3), reach);
            Assert.DoesNotContain(V(6, 5), reach);
        }

        [Fact]
        public void SkillRanges_OnTheMap_Reverse_Blast_TargetsBySide()
        {
            Enter();
            HBattleActorInfo sword = Card(1);
            // Around (2,2) the range is the four neighbours in the order +x, −x, +y, −y.
            Assert.Equal(new[] { V(3, 2), V(1, 2), V(2, 3), V(2, 1) }, HSkillUtil.GetSkillRangeList(sword, sword.attackSkill));
            // Given a centre, the same shape is laid round (7,2) in the order −x, +x, −y, +y;
            // (8,2) is kept because the 8x8 map's cells run 1 to 8.
            Assert.Equal(new[] { V(6, 2), V(8, 2), V(7, 1), V(7, 3) }, HSkillUtil.GetSkillRangeList(0, sword.attackSkill, V(7, 2)));
            sword.cell = V(1, 1);
            // At the corner (1,1) the off-map cells (0,1) and (1,0) are dropped.
            Assert.Equal(new[] { V(2, 1), V(1, 2) }, HSkillUtil.GetSkillRangeList(sword, sword.attackSkill));
            List<Vector2> cells = new List<Vector2> { V(2, 3), V(5, 5), V(1, 1) };
            // The cells hold the Archer (2,3), Slime 101 (5,5) and the Swordsman now at (1,1);
            // each target type keeps only its side's actors in cell order, and Self keeps the
            // current actor, card 1.
            Assert.Equal(new long[] { 101 }, Ids(HBattleAttackTargetUtil.GetAttackTarget(cells, ETargetType.EnemySingle)));
            Assert.Equal(new long[] { 2, 1 }, Ids(HBattleAttackTargetUtil.GetAttackTarget(cells, ETargetType.OurSeveral)));
            Assert.Equal(new long[] { 1 }, Ids(HBattleAttackTargetUtil.GetAttackTarget(cells, ETargetType.Self)));
            HBattleActorInfo mage = Card(3);
            HSkillUtil.ShowExplodeRange(mage, mage.attackSkill, V(5, 4));
            // A blast aimed at (5,4) covers Slime 101 at (5,5).
            Assert.Equal(new long[] { 101 }, Ids(HSkillUtil.GetExplodeRangeActor(mage.attackSkill)));
            Card(101).cell = V(5, 6);
            Data.SetOffensiveCardId(1, 3);
            // With the Mage to act and 101 moved to (5,6), the AI aims at (5,5), next to the
            // Slime's new cell.
            Assert.Equal("5,5", P(HBattleAIUtil.GetAttackAndExplodeRangeTarget(mage.attackSkill)));
        }

        [Fact]
        public void ComboPartners_MustBeAdjacentSameSideAndAbleToMerge()
        {
            Enter();
            Card(101).cell = V(3, 2);
            Card(2).cell = V(3, 4);
            Data.SetOffensiveCardId(1, 1);
            // The Archer moved to (3,4) is no longer next to the Swordsman, so there is no
            // partner; SetOffensiveCardId runs after each change so the flag is worked out again.
            Assert.False(Card(1).isCanMerge);
            Card(2).cell = V(1, 2);
            Card(2).vo.usedSkills.Add((int)ESkillType.Merge);
            Data.SetOffensiveCardId(1, 1);
            // Next to him at (1,2) but with Merge in its usedSkills, the Archer still can't join.
            Assert.False(Card(1).isCanMerge);
            Card(2).vo.usedSkills.Clear();
            Data.SetOffensiveCardId(1, 1);
            // Once usedSkills is cleared, the adjacent Archer can join and the merge is offered
            // again.
            Assert.True(Card(1).isCanMerge);
        }

        [Fact]
        public void AiTargets_MaxAndMinFighting_LeastHp_AlliesUnder60_Nearest_LargeBoss()
        {
            Enter();
            Assert.Equal("7,2", P(HBattleAIUtil.GetEnemyMaxFighting()));
            // Here Slime 102 (level 3) gives the higher fighting power and 101 (level 1) the
            // lower.
            Assert.Equal("5,5", P(HBattleAIUtil.GetEnemyMinFighting()));
            Card(101).hp = 400;
            Card(102).hp = 100;
            // With hp set to 400 and 100, the least-hp enemy is 102 at (7,2).
            Assert.Equal("7,2", P(HBattleAIUtil.GetEnemyMinHp()));
            // No ally is low enough yet, so there is no target.
            Assert.Null(HBattleAIUtil.GetOurMinHp());
            Card(2).hp = 500;
            Card(3).hp = 400;
            // With the Archer at 500 and the Mage at 400, the Mage at (2,5) is chosen.
            Assert.Equal("2,5", P(HBattleAIUtil.GetOurMinHp()));
            // From the Swordsman at (2,2), 102 at (7,2) is 5 cells away along row 2, against 6 for
            // 101 at (5,5).
            Assert.Equal("7,2", P(HBattleAIUtil.GetNearestEnemy(ETargetType.EnemySingle)));
            Card(101).vo.isBoss = true;
            Assert.Equal("4,4", P(HBattleAIUtil.GetEnemyMinFighting()));
        }

        [Fact]
        public void AiNearestEnemy_ALaterBattleOnALargerMapReachesItsFarCells()
        {
            Enter();
            Assert.Equal("7,2", P(HBattleAIUtil.GetNearestEnemy(ETargetType.EnemySingle)));
            HBattleExitUtil.ExitBattle();
            // The first battle is left and the exit given time to finish before the next init
            // push.
            GameRun.Run(0.2f);
            // map 2 is 10x10: ours at (1,1), the enemy at (10,10)
            Frame(EBattleCmd.PUSH_INIT_BATTLE, "{'battleType':1,'battleSceneId':2,'ourarmy':{'groupId':1,'cardSVos':[{'cardSVos':[{'groupId':1,'cardId':1,"
                + "'baseCardId':1001,'configSource':1,'hp':100,'x':1,'y':1}]}]},'enemy':{'groupId':2,'cardSVos':[{'cardSVos':[{'groupId':2,'cardId':101,"
                + "'baseCardId':101,'configSource':2,'hp':100,'x':10,'y':10}]}]}}");
            Assert.True(GameRun.RunUntil(() => Data.IsBattleing, 10), "the second battle did not start");
            // The enemy at (10,10), beyond the first map's 8x8, is still found, so the search
            // covers the new map's full size.
            Assert.Equal("10,10", P(HBattleAIUtil.GetNearestEnemy(ETargetType.EnemySingle)));
        }
    }
}
