/// <summary>
/// 一件装备（背包里或卡牌身上）
/// </summary>
public class Equipment
{
    public long id;
    public int equipId;

    public EquipCfg EquipCfg
    {
        get { return EquipCfgHelper.instance.GetCfg(equipId); }
    }

    public EEquipSlot slot
    {
        // Precondition: equipId must have an EquipCfg row; otherwise GetCfg returns null and
        // reading slot throws.
        get { return EquipCfg.slot; }
    }
}
