/// <summary>
/// Item ids with fixed meaning in the bag code.
/// </summary>
public class UIBagConst
{
    /// <summary>
    /// 爆炸物品ID
    /// </summary>
    public const int BombID = 20201;
    /// <summary>
    /// 万能碎片id
    /// </summary>
    public const int UniversalPieceID = 10000;
}
