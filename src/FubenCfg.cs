/// <summary>
/// 活动副本配置，type 指向副本类型（上阵限制）
/// </summary>
public class FubenCfg : ICfg
{
    public int id;
    public int type;

    public FubenTypeCfg TypeCfg
    {
        // Looked up on every read, not cached, and null when type has no FubenTypeCfg row.
        get
        {
            return FubenTypeCfgHelper.instance.GetCfg(type);
        }
    }

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
