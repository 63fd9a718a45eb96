// Stand-in for NGUI's inventory example InvEquipment: the items a character wears, one per slot.
using System.Collections.Generic;
using UnityEngine;

public class InvEquipment : MonoBehaviour
{
    Dictionary<InvBaseItem.Slot, InvGameItem> mItems = new Dictionary<InvBaseItem.Slot, InvGameItem>();

    // Puts item into slot and returns what was there. An item made for another slot is refused
    // (returned as it is); a null item empties the slot.
    public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
    {
        if (slot == InvBaseItem.Slot.None) return item;
        InvBaseItem baseItem = (item != null) ? item.baseItem : null;
        if (item != null && (baseItem == null || baseItem.slot != slot)) return item;

        InvGameItem prev = GetItem(slot);
        if (item != null) mItems[slot] = item;
        else mItems.Remove(slot);
        return prev;
    }

    // Equips item into the slot its base item names and returns the item it replaced.
    public InvGameItem Equip(InvGameItem item)
    {
        if (item == null || item.baseItem == null)
        {
            Debug.LogWarning("Can't equip an item with no base item");
            return item;
        }
        return Replace(item.baseItem.slot, item);
    }

    public InvGameItem GetItem(InvBaseItem.Slot slot)
    {
        InvGameItem item;
        return mItems.TryGetValue(slot, out item) ? item : null;
    }
}
