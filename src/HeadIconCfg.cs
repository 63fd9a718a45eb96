/// <summary>
/// 可选头像
/// </summary>
public class HeadIconCfg : ICfg
{
    public int id;
    public string icon;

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
