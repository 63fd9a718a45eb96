// Stand-in for NGUI's inventory example InvBaseItem: the template of an item kept in an InvDatabase
// (its id within the database, the equipment slot it goes to, its level range and icon).
[System.Serializable]
public class InvBaseItem
{
    public enum Slot
    {
        None,
        Weapon,
        Shield,
    }

    // Id of the item within its database (16 bits).
    public int id16;
    public string name;
    public Slot slot = Slot.None;
    public int minItemLevel = 1;
    public int maxItemLevel = 50;
    // Sprite shown by an item slot.
    public string iconName = "";
}
