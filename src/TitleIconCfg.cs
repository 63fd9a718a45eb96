/// <summary>
/// 可选称号（头像框）
/// </summary>
public class TitleIconCfg : ICfg
{
    public int id;
    public string icon;

    public string GetKey()
    {
        // Keyed by id as a decimal string; Init does nothing.
        return id.ToString();
    }

    public void Init()
    {
    }
}
