/// <summary>
/// LoopGrid 的排列方向：Horizontal 每行 perLine 个，Vertical 每列 perLine 个
/// </summary>
public enum Arrangement
{
    Horizontal,
    Vertical,
}
