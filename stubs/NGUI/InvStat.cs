// Stand-in for NGUI's inventory example InvStat: one stat an item gives (what, how, how much).
[System.Serializable]
public class InvStat
{
    public enum Identifier
    {
        Strength,
        Constitution,
        Agility,
        Intelligence,
        Damage,
        Crit,
        Armor,
        Health,
        Mana,
        Other,
    }

    public enum Modifier
    {
        Added,
        Percent,
    }

    public Identifier id;
    public Modifier modifier;
    public int amount;
}
