/*
 * Lists bag goods that fit one crystal slot in a grid of reusable rows and shows the equipped
 * crystal beside an empty comparison slot. A good fits when its config childType is in the
 * limitType list of the CrystalCfg for data.runeType. InitData must run before OnShowPanel, which
 * reads data. The unload, equip and close buttons only forward to the OnDown, OnUp and OnClose
 * delegates. AddDelegate copies their values at that moment, so later assignments to those fields
 * do not reach the buttons.
 */
using System;
using System.Collections.Generic;
using UIFramework;
using UnityEngine;


/// <summary>
/// Lists the bag items that fit the crystal slot in data.runeType, leaving out the one already
/// equipped, and compares the current and selected crystal.
/// </summary>
public class UICardEquipRunePanel : UIBasePanel
{
	public UIEventListener.VoidDelegate OnDown;
	public UIEventListener.VoidDelegate OnUp;
	public UIEventListener.VoidDelegate OnClose;

	/// <summary>
	/// Row prefab, loaded on the first CreateItem call and reused for every row after that.
	/// </summary>
	GameObject PART_Jingneng;
	
	protected override void InitPanelProperty()
	{
		m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
		m_PanelProperty.panelType = UIPanelType.Secondary;
	}

	// 界面元素
	UIGrid grid;

	UICardRuneInfoItem nowInfo;
	/// <summary>
	/// Cleared to an empty config on each show, so no crystal is picked when the panel opens.
	/// </summary>
	internal UICardRuneInfoItem afterInfo;

	internal GameObject Btn_Up;
	GameObject Btn_Down;

	// 数据
	internal CardEquipRuneData data;

	protected override void OnBindPanelElements()
	{
		grid = GameObjectUtil.FindChildComponent<UIGrid>(transform, "CanEquipPanel/Grid");

		nowInfo = new UICardRuneInfoItem(GameObjectUtil.FindChildGO(transform, "JingnengEquip/NowEquipInfor"));
		afterInfo = new UICardRuneInfoItem(GameObjectUtil.FindChildGO(transform, "JingnengEquip/WillEquipInfor"));

		Btn_Up = GameObjectUtil.FindChildGO(transform, "Guide_Card_JingnengEquipBtn");
		Btn_Down = GameObjectUtil.FindChildGO(transform, "UnloadBtn");
	}

	protected override void AddDelegate()
	{
		MyEventListener.Get(Btn_Down).onClick = OnDown;
		MyEventListener.Get(Btn_Up).onClick = OnUp;
		MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CloseBtn")).onClick = OnClose;
	}

	public override void InitData(PanelData panelData)
	{
		data = panelData.data as CardEquipRuneData;
	}

	/// <summary>
	/// Row pool that only grows; rows beyond the current list are hidden and kept for the next
	/// show.
	/// </summary>
	List<UICardEquipRuneItem> itemList = new List<UICardEquipRuneItem>();
	protected override void OnShowPanel()
	{
		// The CrystalCfg lookup runs inside the predicate, once for each bag good.
		List<GoodsSVo> list = PureSingleton<UIBagDataMgr>.instance.bagAllList.FindAll(a => BaseCfgHelper<CrystalCfgHelper, CrystalCfg>.instance.GetCfg(data.runeType).limitType.Contains(a.Cfg.childType));
		if (data.Current != null) {
			// Removes every good whose baseId equals the equipped crystal's id, not just the first
			// one.
			list.RemoveAll(a => a.baseId == data.Current.id);
		}
		// With 3 pooled rows and 5 goods, two rows are created; with 2 goods, rows 0 and 1 are
		// filled and row 2 is hidden below.
		for (int i = itemList.Count; i < list.Count; ++i) {
			CreateItem();
		}
		for (int i = 0; i < list.Count; ++i) {
			itemList[i].UpdateItem(list[i]);
		}
		for (int i = list.Count; i < itemList.Count; ++i) {
			itemList[i].go.SetActive(false);
		}
		grid.repositionNow = true;
		
		nowInfo.UpdateItem(data.Current);
		afterInfo.UpdateItem((ItemCfg)null);

		if (data.Current == null) {
			// Unload is grayed when nothing is equipped.
			ColorUtil.Gray(Btn_Down, true);
		} else {
			ColorUtil.Colour(Btn_Down);
		}
		// Equip starts gray on every show.
		ColorUtil.Gray(Btn_Up, true);
	}


	void CreateItem() {
		if(PART_Jingneng == null){
			PART_Jingneng = AssetMgr.LoadUIPrefab("UI_Cards/PART_Jingneng");
		}
		GameObject go = GameObjectUtil.AddChild(grid.gameObject, PART_Jingneng);
		itemList.Add(new UICardEquipRuneItem(go));
	}
}
