/// <summary>
/// 护送模块的请求
/// </summary>
public class UIEscortRequest
{
    /// <summary>
    /// 请求护送车信息
    /// </summary>
    public static void GetConvoyInfo()
    {
        // The waiting view stays up until the reply, and UIEscortReception hides it outside login
        // loading.
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.CONVOY, (int)UIEscortCmd.GET_CONVOY_INFO);
    }

    /// <summary>
    /// 开始护送：护送车和上阵卡牌
    /// </summary>
    public static void Convoy(int escortId, System.Collections.Generic.List<long> cardIds)
    {
        UIWaiting.Show();
        UIEscortNetVo.ConvoyCVo vo = new UIEscortNetVo.ConvoyCVo();
        // escortId and the card ids together say which escort car goes and which cards ride with
        // it.
        vo.escortId = escortId;
        vo.cardIds = cardIds;
        GameSocket.SendMessage(ENetModule.CONVOY, (int)UIEscortCmd.CONVOY, vo);
    }
}
