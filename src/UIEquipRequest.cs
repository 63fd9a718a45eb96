/// <summary>
/// 装备模块的请求
/// </summary>
public class UIEquipRequest
{
    /// <summary>
    /// 请求装备列表（同步道具包信息）
    /// </summary>
    public static void RequestEquipList()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.Equipment, (int)EEquipCmd.EQUIP_SYNC_PACKAGE_INFO);
    }
}
