/*
 * One row of the advancement cost table, fetched by CardVo.AdvanceCfg with the card's config id as
 * the key.
 */
using System.Collections.Generic;

/// <summary>
/// 卡牌进阶配置：消耗金币和装备（最多 4 件）
/// </summary>
public class CardAdvanceCfg : ICfg
{
    public int id;
    public int coin;
    public List<ItemData> needItem = new List<ItemData>();

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
