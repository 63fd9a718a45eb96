/*
 * Static helpers that send battle requests to the server. Each one builds a request object, shows
 * the waiting indicator, writes the request as JSON to the battle log, and sends it through
 * GameSocket under the Battle module with its own process code. The StartBattle overload that
 * takes arguments keeps its request in a static field so the parameterless overload can send the
 * same object again. Move, skill and round-end requests are dropped without sending while
 * HBattleDataMgr's IsBattleing flag is false.
 */
using System.Collections.Generic;

/// <summary>
/// 战斗请求
/// </summary>
public class HBattleRequest
{
    /// <summary>
    /// Last start request built by StartBattle with arguments, shared by every caller. It is null
    /// until that first call and is replaced on each later one.
    /// </summary>
    private static battle.StartBattleCVo _sceneCVo;

    public HBattleRequest()
    {
    }

    /// <summary>
    /// 进入战斗场景
    /// </summary>
    /// <param name="battleType">战斗类型</param>
    /// <param name="cardList">卡牌列表,pve战斗时参数无用，场景服务器配置好怪物组</param>
    public static void EnterBattleScene(battle.EBattleType battleType, List<long> cardList)
    {
        //进度条
        UIWaiting.Show();
        //封装请求数据
        battle.EnterBattleSceneCVo m_CVo = new battle.EnterBattleSceneCVo()
        {
            battleType = (int)battleType,
            group = cardList
        };

        // The group field holds the caller's list reference itself; the object initializer does
        // not copy it.
        OutLog.BattleLog(string.Format("-----请求进入战斗场景;EnterBattleSceneCVo:{0}", Util.ToJson(m_CVo)));

        //发送消息
        GameSocket.SendMessage(ENetModule.Battle, ENetProcess.Enter, m_CVo);
    }

    /// <summary>
    /// 开始战斗
    /// </summary>
    public static void StartBattle(List<battle.BattleCardVo> ourarmy, List<battle.BattleCardVo> enemy,
        List<battle.BattleDeleteVo> deleteVo = null)
    {
        //进度条
        UIWaiting.Show();
        // deleteVo is null when the caller leaves it out, and it is sent that way.
        battle.StartBattleCVo m_CVo = new battle.StartBattleCVo()
        {
            ourarmy = ourarmy,
            enemy = enemy,
            deleteVo = deleteVo
        };

        // The cache is set before sending, so the parameterless overload resends this same
        // instance. Because the lists are stored by reference, changes the caller makes to them
        // later also change what a resend carries.
        _sceneCVo = m_CVo;

        OutLog.BattleLog(string.Format("-----请求开始战斗，当前波数据;StartBattleCVo:{0}", Util.ToJson(m_CVo)));

        //发送消息
        GameSocket.SendMessage(ENetModule.Battle, ENetProcess.Start, m_CVo);
    }


    /// <summary>
    /// 开始战斗
    /// </summary>
    public static void StartBattle()
    {
        // With no earlier StartBattle call there is nothing to resend. The method logs an error
        // and returns before UIWaiting.Show, so no indicator is left open.
        if (_sceneCVo == null)
        {
            OutLog.LogError("-----断线重连后，请求开始战斗，请求数据为空，请检查。");
            return;
        }

        //进度条
        UIWaiting.Show();

        OutLog.BattleLog(string.Format("-----断线重连后，请求开始战斗，当前波数据;StartBattleCVo:{0}", Util.ToJson(_sceneCVo)));

        //发送消息
        GameSocket.SendMessage(ENetModule.Battle, ENetProcess.Start, _sceneCVo);
    }

    /// <summary>
    /// 卡牌移动-1
    /// </summary>
    /// <param name="groupId"></param>
    /// <param name="mCardId"></param>
    /// <param name="nodes"></param>
    public static void CardMove(int groupId, long mCardId, List<Point2> nodes, bool isMove)
    {
        // The check comes before UIWaiting.Show, so a dropped request opens no waiting indicator
        // that nothing would answer.
        if (!battle.HBattleDataMgr.instance.IsBattleing)
        {
            return;
        }
        // nodes is the path sent for the move, and isMove is passed through unchanged.
        battle.CardMoveCVo m_CVo = new battle.CardMoveCVo()
        {
            groupId = groupId,
            cardId = mCardId,
            paths = nodes,
            isMove = isMove
        };

        //进度条
        UIWaiting.Show();

        OutLog.BattleLog(string.Format("-----向服务端请求,卡牌移动;CardMoveCVo:{0}", Util.ToJson(m_CVo)));

        //发送消息
        GameSocket.SendMessage(ENetModule.Battle, ENetProcess.Move, m_CVo);
    }

    /// <summary>
    /// 使用技能
    /// </summary>
    /// <param name="attacks">攻击列表</param>
    /// <param name="x">释放位置横坐标</param>
    /// <param name="y">释放位置纵坐标</param>
    /// <param name="groupId"></param>
    public static void UseSkill(List<battle.AttackVo> attacks, int x, int y, int groupId)
    {
        // Same gate as CardMove: skills are sent only while IsBattleing is true.
        if (!battle.HBattleDataMgr.instance.IsBattleing)
        {
            return;
        }

        // x and y give the cast position, and attacks lists the targets hit.
        battle.UseSkillCVo m_CVO = new battle.UseSkillCVo()
        {
            attacks = attacks,
            x = x,
            y = y,
            groupId = groupId,
        };
        //进度条
        UIWaiting.Show();
        OutLog.BattleLog(string.Format("-----向服务端请求,使用技能;UseSkillCVo:{0}", Util.ToJson(m_CVO)));
        //发送消息
        GameSocket.SendMessage(ENetModule.Battle, ENetProcess.Usekill, m_CVO);
    }

    /// <summary>
    /// 卡牌回合结束，甩给后端说我完了
    /// </summary>
    public static void CardRoundOver(int groupId, long cardId)
    {
        // Same gate again: a round-end report is sent only while IsBattleing is true.
        if (!battle.HBattleDataMgr.instance.IsBattleing)
        {
            return;
        }

        battle.CardRoundEndCVo m_CVO = new battle.CardRoundEndCVo()
        {
            groupId = groupId,
            cardId = cardId
        };

        //进度条
        UIWaiting.Show();
        OutLog.BattleLog(string.Format("-----向服务端请求,卡牌回合结束;CardRoundEndCVo:{0}", Util.ToJson(m_CVO)));

        //发送消息
        GameSocket.SendMessage(ENetModule.Battle, ENetProcess.CardRe, m_CVO);
    }

    /// <summary>
    /// 发送嘲讽表情
    /// </summary>
    public static void SendExpression(int groupId, int expressionId)
    {
        //进度条
        UIWaiting.Show();

        // Unlike move, skill and round-end, this request has no IsBattleing check and is sent at
        // any time.
        battle.SendExpressionCVo m_CVO = new battle.SendExpressionCVo()
        {
            groupId = groupId,
            expressionId = expressionId
        };

        OutLog.BattleLog(string.Format("-----向服务端请求,发送嘲讽表情;SendExpressionCVo:{0}", Util.ToJson(m_CVO)));

        //发送消息
        GameSocket.SendMessage(ENetModule.Battle, ENetProcess.SendExpression, m_CVO);
    }

    /// <summary>
    /// 投降
    /// </summary>
    public static void Surrender(int groupId)
    {
        //进度条
        UIWaiting.Show();

        // Cleared before the request goes out. Move, skill and round-end calls made after
        // surrendering are dropped even before the server answers; a refusal sets it back.
        battle.HBattleDataMgr.instance.IsBattleing = false;

        battle.SurrenderCVo m_CVO = new battle.SurrenderCVo()
        {
            groupId = groupId
        };

        OutLog.BattleLog(string.Format("-----向服务端请求,发起投降;SurrenderCVo:{0}", Util.ToJson(m_CVO)));

        //发送消息
        GameSocket.SendMessage(ENetModule.Battle, ENetProcess.Surrender, m_CVO);
    }

    /// <summary>
    /// 查看战报
    /// </summary>
    /// <param name="videoId">战报id</param>
    public static void ReplayBattle(string videoId)
    {
        //进度条
        UIWaiting.Show();

        // ReplayBattle has no battle-state check, and videoId is passed through as given.
        battle.ReplayBattleCVo m_CVO = new battle.ReplayBattleCVo()
        {
            videoId = videoId
        };

        OutLog.BattleLog(string.Format("-----向服务端请求,查看战报;ReplayBattleCVo:{0}", Util.ToJson(m_CVO)));

        //发送消息
        GameSocket.SendMessage(ENetModule.Battle, ENetProcess.ReplayBattle, m_CVO);
    }

    /// <summary>
    /// Reads HBattleDataMgr's mapInfo on every access; nothing is cached here.
    /// </summary>
    private static battle.HBattleMapInfo mapInfo
    {
        get
        {
            return battle.HBattleDataMgr.instance.mapInfo;
        }
    }
}
