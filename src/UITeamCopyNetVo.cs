using System.Collections.Generic;

/// <summary>
/// 组队副本消息的数据
/// </summary>
public class UITeamCopyNetVo
{
    /// <summary>
    /// 更换上阵卡牌
    /// </summary>
    public class ChangeCardCVo
    {
        public List<long> cardIds;
    }
}
