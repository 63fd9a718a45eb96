/// <summary>
/// 支线章节：主线章节达到 evolve 后开启，以 evolve 为 key
/// </summary>
public class CopyBranchTypeCfg : ICfg
{
    public int evolve;
    public string evolveName;

    public string GetKey()
    {
        return evolve.ToString();
    }

    public void Init()
    {
    }
}
