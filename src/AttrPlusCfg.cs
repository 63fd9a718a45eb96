/*
 * One row of the crystal bonus table: flat stat values keyed by the item id, with AllAttribute
 * holding per-line entries for display. Init does nothing, so every field comes straight from the
 * parsed JSON.
 */
using System.Collections.Generic;

/// <summary>
/// 结晶（符文）加成属性：id 为道具 id
/// </summary>
public class AttrPlusCfg : ICfg
{
    public int id;
    public int patk;
    public int matk;
    public int pdef;
    public int mdef;
    public int hp;
    public int mp;
    public int hit;
    public int eva;
    public int critical;
    public int resistCritical;
    /// <summary>
    /// 逐条显示的属性
    /// </summary>
    public List<AttrPlusAttribute> AllAttribute = new List<AttrPlusAttribute>();

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
