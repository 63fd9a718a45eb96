/*
 * Sends the team dungeon card change with the id list as given, showing the waiting indicator
 * first.
 */
using System.Collections.Generic;

/// <summary>
/// 组队副本请求
/// </summary>
public class UITeamCopyRequest
{
    /// <summary>
    /// 更换上阵卡牌（预设队伍的出战按钮）
    /// </summary>
    public static void ChangeCard(List<long> cardIds)
    {
        UIWaiting.Show();
        UITeamCopyNetVo.ChangeCardCVo vo = new UITeamCopyNetVo.ChangeCardCVo();
        vo.cardIds = cardIds;
        GameSocket.SendMessage(ENetModule.TEAM_FUBEN, (int)TeamCopyCmd.CHANGE_CARD, vo);
    }
}
