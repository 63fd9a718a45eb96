/// <summary>
/// 战队等级经验：id 为等级，exp 为升到下一级所需经验
/// </summary>
public class TeamExpCfg : ICfg
{
    public int id;
    public int exp;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
