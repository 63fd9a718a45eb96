// Stand-in for NGUI's inventory example InvDatabase: a component holding base items; every enabled
// database is in the static list, and an item's global id is databaseID << 16 | id16.
using System.Collections.Generic;
using UnityEngine;

public class InvDatabase : MonoBehaviour
{
    // Every enabled database.
    public static List<InvDatabase> list = new List<InvDatabase>();

    public int databaseID;
    public List<InvBaseItem> items = new List<InvBaseItem>();

    void OnEnable()
    {
        list.Add(this);
    }

    void OnDisable()
    {
        list.Remove(this);
    }

    InvBaseItem GetItem(int id16)
    {
        foreach (InvBaseItem item in items)
        {
            if (item.id16 == id16) return item;
        }
        return null;
    }

    static InvDatabase GetDatabase(int dbID)
    {
        foreach (InvDatabase db in list)
        {
            if (db.databaseID == dbID) return db;
        }
        return null;
    }

    // The base item with this global id (databaseID << 16 | id16), or null.
    public static InvBaseItem FindByID(int id32)
    {
        InvDatabase db = GetDatabase(id32 >> 16);
        return (db != null) ? db.GetItem(id32 & 0xFFFF) : null;
    }
}
