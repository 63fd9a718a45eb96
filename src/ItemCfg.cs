using System.Collections.Generic;
using Message;

/// <summary>
/// 道具配置。needItem 不为空的道具可由这些材料合成。
/// </summary>
public class ItemCfg : ICfg
{
    public int id;
    /// <summary>
    /// 名称（语言 key 或原文）
    /// </summary>
    public string _name;
    public string icon;
    public EItemType type;
    public EChildItemType childType;
    /// <summary>
    /// 所在的背包页
    /// </summary>
    public EBagChildType bagType;
    /// <summary>
    /// 出售价格（金币）
    /// </summary>
    public int price;
    /// <summary>
    /// 合成所需材料
    /// </summary>
    public List<ItemData> needItem = new List<ItemData>();

    public string name
    {
        get
        {
            return Language.text(_name);
        }
    }

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
