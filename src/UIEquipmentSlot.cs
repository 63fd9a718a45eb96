/*
 * Item slot backed by an equipment. The observed item is whatever the assigned equipment holds in
 * the configured slot, and Replace swaps through that equipment. With no equipment, nothing is
 * observed and Replace hands back the offered item.
 */
using UnityEngine;

/// <summary>
/// Simple example script of how a UI equipment slot can be implemented.
/// Modify as you see fit.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	protected override InvGameItem observedItem { get { return (equipment != null) ? equipment.GetItem(slot) : null; } }

	protected override InvGameItem Replace (InvGameItem item) { return (equipment != null) ? equipment.Replace(slot, item) : item; }
}
