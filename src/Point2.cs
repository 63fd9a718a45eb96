/// <summary>
/// 整数二维坐标（地图格子）。
/// </summary>
public class Point2
{
    public int x;
    public int y;

    /// <summary>
    /// The parameterless constructor leaves both coordinates at zero.
    /// </summary>
    public Point2()
    {
    }

    public Point2(int x, int y)
    {
        this.x = x;
        this.y = y;
    }
}
