using System.Collections.Generic;

/// <summary>
/// 护送消息的数据
/// </summary>
public class UIEscortNetVo
{
    /// <summary>
    /// 开始护送
    /// </summary>
    public class ConvoyCVo
    {
        public int escortId;
        public List<long> cardIds;
    }
}
