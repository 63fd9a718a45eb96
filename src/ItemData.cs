/// <summary>
/// 一种道具及其数量（配置里的消耗、奖励）
/// </summary>
public class ItemData
{
    public int item;
    public int num;

    public ItemData()
    {
    }

    /// <summary>
    /// Sets both fields at once; the empty constructor leaves item and num at 0.
    /// </summary>
    public ItemData(int item, int num)
    {
        this.item = item;
        this.num = num;
    }
}
