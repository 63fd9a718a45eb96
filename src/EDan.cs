/// <summary>
/// 竞技场段位，从 1 开始（段位页签下标 + 1）
/// </summary>
public enum EDan
{
    /// <summary>
    /// Tab index i maps to (EDan)(i + 1), so tab 0 is Bronze and tab 5 is King.
    /// </summary>
    Bronze = 1,     //青铜
    Silver = 2,     //白银
    Gold = 3,       //黄金
    Platinum = 4,   //白金
    Diamond = 5,    //钻石
    King = 6,       //王者
}
