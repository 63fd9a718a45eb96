/// <summary>
/// 卡牌上镶嵌的一颗晶石：区域（1..5）、格子、晶石道具 id
/// </summary>
public class CrystalData
{
    public int area;
    public int grid;
    public int baseItemId;
}
