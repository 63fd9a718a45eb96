// Stand-in for NGUI's inventory example InvGameItem: an item instance made from an InvBaseItem, with
// its own quality (which gives its color) and level.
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
}
