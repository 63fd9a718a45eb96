/*
 * Keeps the list of equipment not worn, which the login sync replaces as a whole.
 */
using System.Collections.Generic;

/// <summary>
/// 玩家的装备：未穿戴的装备列表
/// </summary>
public class UIEquipDataMgr : PureSingleton<UIEquipDataMgr>
{
    public List<Equipment> NotEquipList = new List<Equipment>();
}
