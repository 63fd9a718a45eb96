/// <summary>
/// 副本星级宝箱：id 为服务器给的当前宝箱 id（FubenInfoSVo.currStarRewardId），两个宝箱各要的星数
/// </summary>
public class StarRewardCfg : ICfg
{
    public int id;
    public int needStar1;
    public int needStar2;

    /// <summary>
    /// 第 index 个宝箱（1 或 2）要的星数
    /// </summary>
    public int GetNeedStar(int index)
    {
        return index == 1 ? needStar1 : needStar2;
    }

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
