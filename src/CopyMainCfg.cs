/// <summary>
/// 主线关卡配置
/// </summary>
public class CopyMainCfg : CopyBaseCfg
{
    /// <summary>
    /// 推荐战斗力
    /// </summary>
    public int NeedForce;
    public string titleDes;
}
