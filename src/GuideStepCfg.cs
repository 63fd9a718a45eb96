/// <summary>
/// 新手引导步骤配置
/// </summary>
public class GuideStepCfg : ICfg
{
    public int id;

    /// <summary>
    /// Returns id as text, so id 12 gives the key 12.
    /// </summary>
    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
