/*
 * Builds one equip slot for each child of "Equipments", using the child's index as its EEquipSlot.
 * A click on a pet card shows a dialog; on any other card it posts Open_View for CardChangeEquip
 * with a ChangeEquipMessage for that slot. UpdateData fills each slot with the equipped item whose
 * config slot matches, or else with the can-equip flag.
 */
using System.Collections.Generic;
using Data;
using UIFramework;
using UnityEngine;

public class UICardEquipView : UICardBaseView
{
	private List<UICardEquipItem> EquipItems = new List<UICardEquipItem>();

	public UICardEquipView(UICardPanel mCardPanel, GameObject mGo) : base(mCardPanel, mGo)
	{
	}

	protected override void OnBindPanelElements()
	{
		Transform trans = go.transform.Find("Equipments");
		for (int i = 0; i < trans.childCount; i++)
		{
			// Children must be named Guide_Card_PART_Equip0 up to childCount-1; Find returns null
			// for a missing name, and reading .gameObject from it throws.
			GameObject itemGo = trans.Find("Guide_Card_PART_Equip" + i).gameObject;
			EquipItems.Add(new UICardEquipItem(itemGo));
			// Each slot's closure keeps its own message; Card is set at click time, so it holds
			// the card shown at that moment.
			ChangeEquipMessage message = new ChangeEquipMessage()
			{
				equipSlot = (EEquipSlot)i
			};
			MyEventListener.Get(itemGo).onClick = (g) =>
			{
				if (cardVo.cfg.career == ECareerType.Pet) //宠物不能装备
				{
					UIDialog.Show("ui_card_monsterCantEquip");
				}
				else
				{
					message.Card = cardVo;
					MessageCenter.PostMessage(EMessage.Open_View, new object[] { EPanelID.CardChangeEquip, new PanelData(message) });
				}
			};
		}
	}

	protected override void UpdateData(bool wantReset)
	{
		for (int i = 0; i < EquipItems.Count; i++)
		{
			EEquipSlot slot = (EEquipSlot)i;
			// Skips null entries; a slot with no match shows the can-equip state instead.
			EquipVo equip = cardVo.TheEquipList.Find((a) => { return a != null && a.equip.EquipCfg.slot == slot; });
			bool isCanEquip = PureSingleton<UICardDataMgr>.instance.GetCardIsCanEquip(cardVo, slot);
			if (equip == null)
			{
				EquipItems[i].UpdateData(isCanEquip);
			}
			else
			{
				EquipItems[i].UpdateData(equip.equip);
			}
		}
	}

    public override void Dispose()
    {

		base.Dispose();

		if (EquipItems != null)
		{
			EquipItems.ForEach((item) => { item.Dispose(); });
		}
	}
}
