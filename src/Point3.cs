/// <summary>
/// 整数三维坐标。
/// </summary>
public class Point3
{
    public int x;
    public int y;
    public int z;

    /// <summary>
    /// The parameterless constructor leaves all three coordinates at zero, (0,0,0).
    /// </summary>
    public Point3()
    {
    }

    public Point3(int x, int y, int z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }
}
