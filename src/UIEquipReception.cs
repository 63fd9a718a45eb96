/// <summary>
/// 装备模块的回复
/// </summary>
public class UIEquipReception : NetBaseReception<UIEquipReception>, INetReception
{
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        // The waiting view is hidden only for ordinary replies: not during login loading and not
        // for commands numbered 10000 or more.
        if (!GameInitRequest.isInitRequest && !GameInitRequest.isGettingData && mCmd < 10000)
        {
            UIWaiting.Hide();
        }
        switch ((EEquipCmd)mCmd)
        {
            case EEquipCmd.EQUIP_SYNC_PACKAGE_INFO:
                {
                    //登录时的装备列表，计入初始化
                    PureSingleton<UIEquipDataMgr>.instance.NotEquipList = json.ToObject<UIEquipNetVo.EquipListSVo>().equipList;
                    if (GameInitRequest.isInitRequest)
                    {
                        GameInitRequest.Reception();
                    }
                }
                break;
        }
    }
}
