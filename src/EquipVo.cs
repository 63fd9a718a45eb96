/// <summary>
/// 卡牌身上一个装备栏位上的装备
/// </summary>
public class EquipVo
{
    public Equipment equip;
}
