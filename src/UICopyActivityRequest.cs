/// <summary>
/// 活动副本请求；每个请求先显示等待界面
/// </summary>
public class UICopyActivityRequest
{
    /// <summary>
    /// 获取活动副本信息
    /// </summary>
    public static void GetFubenInfo()
    {
        // The waiting view shown here is hidden by UICopyActivityReception when the reply arrives
        // outside the login initial requests.
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.ACTIVITY_FUBEN, (int)ECopyActivityCmd.GET_FUBEN_INFO);
    }

    /// <summary>
    /// 用 UICopyActivityDataMgr 的队伍进入活动副本战斗
    /// </summary>
    public static void EnterBattle(int fubenId)
    {
        UIWaiting.Show();
        UICopyActivityNetVo.EnterBattleCVo vo = new UICopyActivityNetVo.EnterBattleCVo();
        vo.fubenId = fubenId;
        // Only the dungeon id is sent; the team is read from UICopyActivityDataMgr when the enter
        // reply returns.
        GameSocket.SendMessage(ENetModule.ACTIVITY_FUBEN, (int)ECopyActivityCmd.ENTER_BATTLE, vo);
    }
}
