using System.Collections.Generic;

/// <summary>
/// 装备模块（ENetModule.Equipment）的消息
/// </summary>
public class UIEquipNetVo
{
    /// <summary>
    /// EQUIP_SYNC_PACKAGE_INFO 回复：没有穿戴的装备
    /// </summary>
    public class EquipListSVo
    {
        public EResultCode result;
        public List<Equipment> equipList = new List<Equipment>();
    }
}
