/// <summary>
/// 加载界面、主城的小提示
/// </summary>
public class TipsCfg : ICfg
{
    public int id;
    /// <summary>
    /// 提示文字（语言 key 或原文）
    /// </summary>
    public string text;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
