/// <summary>
/// 技能升级配置：id 为当前技能等级，gold 为升到下一级的金币
/// </summary>
public class SkillUpgradeCfg : ICfg
{
    public int id;
    public int gold;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
