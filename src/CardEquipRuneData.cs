/// <summary>
/// Plain data holder for a card id, grid, rune type and item config.
/// </summary>
public class CardEquipRuneData
{
    public long CardId;
    public int grid;
    public RuneType runeType;
    public ItemCfg Current;
}
