/*
 * Shows a card's rune (crystal) slots in groups. Each group item owns one slot per child of its
 * 3Grid node and two stat labels. UpdateGroup hands each slot the crystal whose grid equals the
 * slot index, then writes two attribute-plus sums chosen by rune type. A slot shows its crystal's
 * icon, or when empty an add marker if the bag holds an item this rune type accepts. Clicking a
 * slot posts a request to open the equip panel with the slot's type, card, grid and current item
 * config. UICardRuneInfoItem shows one item's icon and its attribute list as text.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UIFramework;
using UnityEngine;

public class UICardRuneGroupItem
{
    private List<UICardRuneItem> RuneItems = new List<UICardRuneItem>();
    private UILabel Attribute1Value;
    private UILabel Attribute2Value;
    public UICardRuneGroupItem(GameObject go)
    {
        var trans = GameObjectUtil.FindChildTrans(go, "3Grid");
        for (int i = 0; i < trans.childCount; i++)
        {
            RuneItems.Add(new UICardRuneItem(GameObjectUtil.FindChildGO(trans, "Item" + i)));
        }
        Attribute1Value = GameObjectUtil.FindChildComponent<UILabel>(go, "Promotion/Attribute0/Value");
        Attribute2Value = GameObjectUtil.FindChildComponent<UILabel>(go, "Promotion/Attribute1/Value");
    }

    public void UpdateGroup(List<CrystalData> groupData,RuneType type,long cardId)
    {
        for (int i = 0; i < RuneItems.Count; i++)
        {
            // Find returns the first crystal with that grid, or null, so a missing grid shows as
            // an empty slot. Slot indices are zero-based like the names Item0 and up.
            RuneItems[i].UpdateItem(groupData.Find(a => a.grid == i),type,i,cardId);
        }
        // The config is looked up by each crystal's baseItemId, and crystals without a config are
        // removed before summing.
        var attrCfgs = groupData.Select(a => BaseCfgHelper<AttrPlusCfgHelper, AttrPlusCfg>.instance.GetCfg(a.baseItemId)).ToList();

        attrCfgs.RemoveAll(a => a==null);

        if (attrCfgs.Count == 0)
        {
            // With no configs both labels read 0.
            Attribute1Value.text = 0.ToString();
            Attribute2Value.text = 0.ToString();
        }
        else
        {
            // Each rune type picks a stat pair. For example, two Atk crystals with patk 10 and 15
            // show 25 in the first label. A type outside these cases leaves both labels as they
            // were.
            switch (type)
            {
                case RuneType.Atk:
                    Attribute1Value.text = attrCfgs.Sum(a => a.patk).ToString();
                    Attribute2Value.text = attrCfgs.Sum(a => a.matk).ToString();
                    break;
                case RuneType.Def:
                    Attribute1Value.text = attrCfgs.Sum(a => a.pdef).ToString();
                    Attribute2Value.text = attrCfgs.Sum(a => a.mdef).ToString();
                    break;
                case RuneType.HPMP:
                    Attribute1Value.text = attrCfgs.Sum(a => a.hp).ToString();
                    Attribute2Value.text = attrCfgs.Sum(a => a.mp).ToString();
                    break;
                case RuneType.DEXEVA:
                    Attribute1Value.text = attrCfgs.Sum(a => a.hit).ToString();
                    Attribute2Value.text = attrCfgs.Sum(a => a.eva).ToString();
                    break;
                case RuneType.CRI:
                    Attribute1Value.text = attrCfgs.Sum(a => a.critical).ToString();
                    Attribute2Value.text = attrCfgs.Sum(a => a.resistCritical).ToString();
                    break;
                default:
                    break;
            }
        }
    }
}

public class UICardRuneInfoItem
{
    /// <summary>
    /// Set by the GoodsSVo overload, and cleared to null when an empty item is shown.
    /// </summary>
    internal GoodsSVo data;
    private UITexture JingnengIcon;
    private UILabel FixedAttribute;

    public UICardRuneInfoItem(GameObject go)
    {
        JingnengIcon = GameObjectUtil.FindChildComponent<UITexture>(go, "JingnengIcon/Texture");
        FixedAttribute = GameObjectUtil.FindChildComponent<UILabel>(go, "FixedAttribute/Label");
    }

    /// <summary>
    /// When item is not null this overload leaves data unchanged; only the null path clears it.
    /// </summary>
    public void UpdateItem(ItemCfg item = null)
    {
        if (item == null)
        {
            data = null;
            JingnengIcon.mainTexture = null;
            FixedAttribute.text = string.Empty;
        }
        else
        {
            JingnengIcon.mainTexture = AssetMgr.LoadIcon(item.icon);
            StringBuilder sb = new StringBuilder();
            var cfg = BaseCfgHelper<AttrPlusCfgHelper, AttrPlusCfg>.instance.GetCfg(item.id);

            // A crystal with no attribute config shows its icon and no attribute text.
            for (int i = 0; cfg != null && i < cfg.AllAttribute.Count; i++)
            {
                // One line per attribute, as name+value followed by CRLF; an attribute valued 30
                // prints its name then +30.
                sb.AppendFormat("{0}+{1}\r\n", EquipUtil.GetAttributeName(cfg.AllAttribute[i].AttributeID), cfg.AllAttribute[i].value);
            }
            FixedAttribute.text = sb.ToString();
        }
    }

    public void UpdateItem(GoodsSVo item)
    {
        // Stored before delegating, so data matches the item even though the ItemCfg overload does
        // not set it.
        data = item;
        if (item == null)
        {
            UpdateItem();
        }
        else
        {
            UpdateItem(item.Cfg);
        }
    }
}


public class UICardRuneItem
{
    private UITexture Texture;
    private GameObject CanAdd;

    /// <summary>
    /// These fields keep the values from the last UpdateItem, and the click handler reads them at
    /// click time.
    /// </summary>
    RuneType runeType;
    int grid;
    long cardId;
    CrystalData crystal;
    public UICardRuneItem(GameObject go)
    {
        Texture = GameObjectUtil.FindChildComponent<UITexture>(go, "Texture");
        CanAdd = GameObjectUtil.FindChild(go, "CanAdd");

        MyEventListener.Get(go).onClick = g =>
        {
            CardEquipRuneData data = new CardEquipRuneData();
            data.runeType = runeType;
            data.CardId = cardId;
            // For a slot without a crystal, Current is null.
            data.Current = crystal == null ? null : BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetCfg(crystal.baseItemId);
            data.grid = grid;
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Card_EquipRune, new PanelData(data));
        };
    }

    public void UpdateItem(CrystalData data,RuneType type,int grid,long cardId)
    {
        runeType = type;
        this.grid = grid;
        this.cardId = cardId;

        crystal = data;
        // A slot is empty when it has no crystal or the crystal's baseItemId is 0.
        if (data == null|| data.baseItemId==0)
        {
            Texture.mainTexture = null;
            // Scans the whole bag for the first item whose config childType is listed in this rune
            // type's crystal limitType. The add marker shows if any such item is found.
            GoodsSVo add = PureSingleton<UIBagDataMgr>.instance.bagAllList.Find(a => BaseCfgHelper<CrystalCfgHelper, CrystalCfg>.instance.GetCfg(type).limitType.Contains(a.Cfg.childType));
            CanAdd.SetActive(add != null);
        }
        else
        {
            Texture.mainTexture = AssetMgr.LoadIcon(BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetCfg(data.baseItemId).icon);
            CanAdd.SetActive(false);
        }
    }
}
