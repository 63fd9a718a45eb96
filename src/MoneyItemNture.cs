/// <summary>
/// 货币格子的显示设置：缩放
/// </summary>
public class MoneyItemNture
{
    public float scale;

    /// <summary>
    /// Holds only the scale passed in here.
    /// </summary>
    public MoneyItemNture(float scale)
    {
        this.scale = scale;
    }
}
