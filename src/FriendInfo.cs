/// <summary>
/// 一个好友：玩家信息，以及今天是否已给他赠送体力
/// </summary>
public class FriendInfo
{
    public OtherInfoVo playerInfoVo;
    public bool isAcceptStrength;
}
