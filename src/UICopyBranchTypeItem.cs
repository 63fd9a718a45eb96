/*
 * One selectable entry in the branch type popup. UpdateItem shows it, stores the type's evolve
 * value and name, and marks it selected when that value equals UICopyDataMgr.CurrentBranchType. A
 * click writes its value back there and posts Copy_Branch_OnSelect.
 */
using UnityEngine;


public class UICopyBranchTypeItem
{
	internal GameObject go;
	public int ItemType;
	UILabel ItemName;

	GameObject Selected;

	GameObject Normal ;

	bool isSelect;

	public UICopyBranchTypeItem(GameObject go)
	{
		this.go = go;

		this.ItemName = GameObjectUtil.FindChildComponent<UILabel>(go,"Label");

		this.Selected = GameObjectUtil.FindChild(go,"Selected");

		this.Normal = GameObjectUtil.FindChild(go,"Normal");

		this.IsSelect = false;
		MyEventListener.Get(go).onClick = (GameObject g) => {

		   PureSingleton<UICopyDataMgr>.instance.CurrentBranchType = this.ItemType;
		   MessageCenter.PostMessage( EMessage.Copy_Branch_OnSelect);
 
		};
	}

	bool IsSelect
	{
		get { return isSelect;}
		// The setter keeps Selected and Normal opposite, so exactly one of the two children is
		// visible.
		set { Selected.SetActive(value); Normal.SetActive(!value);isSelect = value;}
	}

	public void UpdateItem( CopyBranchTypeCfg Cfg )
	{

		ShowItem();
		this.ItemType = Cfg.evolve;
		this.IsSelect = Cfg.evolve == PureSingleton<UICopyDataMgr>.instance.CurrentBranchType;
		ItemName.text = Cfg.evolveName;
	}

	public void HideItem()
	{
		go.SetActive(false);
	}
	public void ShowItem()
	{
		go.SetActive(true);
	}
	
}
