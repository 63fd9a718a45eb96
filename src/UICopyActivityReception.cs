/*
 * Handles the activity dungeon module's replies. The info reply stores the data and asks
 * OpenViewMgr to open the entrance view, and a successful enter reply starts the battle with the
 * team stored in UICopyActivityDataMgr.
 */
using battle;
using UIFramework;

/// <summary>
/// 活动副本模块（ENetModule.ACTIVITY_FUBEN）的回复
/// </summary>
public class UICopyActivityReception : NetBaseReception<UICopyActivityReception>, INetReception
{
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        if (!GameInitRequest.isInitRequest)
        {
            UIWaiting.Hide();
        }
        switch ((ECopyActivityCmd)mCmd)
        {
            case ECopyActivityCmd.GET_FUBEN_INFO:
                UICopyActivityNetVo.GetFubenInfoSVo infoSVo = Util.ToObject<UICopyActivityNetVo.GetFubenInfoSVo>(json);
                PureSingleton<UICopyActivityDataMgr>.instance.SetFubenInfo(infoSVo);
                // When the info was one of the login initial requests, this reply is counted
                // toward them.
                if (GameInitRequest.isInitRequest)
                {
                    GameInitRequest.Reception();
                }
                // 主城的活动副本按钮把入口界面排进了 OpenViewMgr，数据到了才打开
                PureSingleton<OpenViewMgr>.instance.OpenView(EPanelID.CopyActivityDoor);
                break;

            case ECopyActivityCmd.ENTER_BATTLE:
                CommonResult enterResult = Util.ToObject<CommonResult>(json);
                // On failure the result code is shown as a tip and no battle starts.
                if (enterResult.result != EResultCode.Success)
                {
                    NetResultCode.TipResult(enterResult.result);
                    return;
                }
                // The cards sent into battle come from UICopyActivityDataMgr's card id list, not
                // from this reply.
                HBattleRequest.EnterBattleScene(EBattleType.CopyActivity, PureSingleton<UICopyActivityDataMgr>.instance.CardIdList);
                break;
        }
    }
}
