/// <summary>
/// 奇迹噩梦信息
/// </summary>
public class MiracleInfoVo
{
    /// <summary>
    /// 奇迹噩梦是否开启中
    /// </summary>
    public bool isOpen;
}
