/*
 * Lists start out empty rather than null, so a row whose JSON omits a limit keeps an empty list,
 * which means no limit.
 */
using System.Collections.Generic;

/// <summary>
/// 活动副本类型：可上阵卡牌的职业、属性、性别和是否转职的限制（列表为空表示不限）
/// </summary>
public class FubenTypeCfg : ICfg
{
    public int id;
    public List<ECareerType> careerlimit = new List<ECareerType>();
    public List<int> attributelimit = new List<int>();
    public List<ESex> sexlimit = new List<ESex>();
    public TransferType transfer;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
