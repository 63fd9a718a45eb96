// Stand-in for NGUI's inventory example InvGameItem: an item instance made from an InvBaseItem, with
// its own quality and level; its stats are the base stats scaled by both.
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class InvGameItem
{
    // Twelve qualities, worst to best.
    public enum Quality
    {
        Broken,
        Cursed,
        Damaged,
        Worn,
        Sturdy,
        Polished,
        Improved,
        Crafted,
        Superior,
        Enchanted,
        Epic,
        Legendary,
    }

    public Quality quality = Quality.Sturdy;
    public int itemLevel = 1;

    int mBaseItemID;
    InvBaseItem mBaseItem;

    public InvGameItem(int id, InvBaseItem bi)
    {
        mBaseItemID = id;
        mBaseItem = bi;
    }

    public int baseItemID
    {
        get { return mBaseItemID; }
    }

    // The template, looked up by id (database << 16 | item) when not given.
    public InvBaseItem baseItem
    {
        get
        {
            if (mBaseItem == null) mBaseItem = InvDatabase.FindByID(mBaseItemID);
            return mBaseItem;
        }
    }

    public string name
    {
        get
        {
            if (baseItem == null) return null;
            return quality.ToString() + " " + baseItem.name;
        }
    }

    // Sturdy items at level 1 give the base stats; each quality step adds an eighth, each level a tenth.
    public float statMultiplier
    {
        get
        {
            float q = 0.5f + 0.125f * (int)quality;
            float l = 1f + 0.1f * (itemLevel - 1);
            return q * l;
        }
    }

    // Grey for poor items, white for ordinary ones, then green, blue, purple and orange.
    public Color color
    {
        get
        {
            switch (quality)
            {
                case Quality.Broken:
                case Quality.Cursed:
                case Quality.Damaged:
                case Quality.Worn:
                    return new Color(0.6f, 0.6f, 0.6f);
                case Quality.Sturdy:
                case Quality.Polished:
                    return Color.white;
                case Quality.Improved:
                case Quality.Crafted:
                    return new Color(0.2f, 0.9f, 0.2f);
                case Quality.Superior:
                case Quality.Enchanted:
                    return new Color(0.3f, 0.5f, 1f);
                case Quality.Epic:
                    return new Color(0.7f, 0.3f, 1f);
                default:
                    return new Color(1f, 0.6f, 0.1f);
            }
        }
    }

    // The base stats scaled by statMultiplier, stats of the same kind summed.
    public List<InvStat> CalculateStats()
    {
        List<InvStat> result = new List<InvStat>();
        if (baseItem == null) return result;
        float mult = statMultiplier;
        foreach (InvStat bs in baseItem.stats)
        {
            int amount = Mathf.RoundToInt(bs.amount * mult);
            if (amount == 0) continue;
            InvStat same = result.Find(s => s.id == bs.id && s.modifier == bs.modifier);
            if (same != null)
            {
                same.amount += amount;
            }
            else
            {
                InvStat stat = new InvStat();
                stat.id = bs.id;
                stat.modifier = bs.modifier;
                stat.amount = amount;
                result.Add(stat);
            }
        }
        return result;
    }
}
