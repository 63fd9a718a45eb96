/*
 * On click, picks a random base item from the first database's list and builds a game item from it
 * with random quality and level. It then equips the item on the assigned equipment. Nothing
 * happens when no equipment is set or the list is empty.
 */
using UnityEngine;

/// <summary>
/// Example script showing how to build a new random item and apply it to an equipment.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;
        System.Collections.Generic.List<InvBaseItem> items = InvDatabase.list[0].items;
        if (items.Count == 0) return;

		int maxQuality = 12;
		// Integer Random.Range excludes the maximum, so the index always stays within the list.
		int index = Random.Range(0, items.Count);
		InvBaseItem baseItem = items[index];
		InvGameItem item = new InvGameItem(index, baseItem);

		// This function is only used to illustrate what equipping an item does.
        // You will most likely want to change this to something else.
		item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
		equipment.Equip(item);
	}
}
