/// <summary>
/// Data for the fragment exchange panel: the target item and the count that fills its progress bar.
/// </summary>
public class UICardChangePieceData
{
    public ItemCfg item;
    public int maxNum;

    public UICardChangePieceData(ItemCfg item, int maxNum)
    {
        this.item = item;
        this.maxNum = maxNum;
    }
}
