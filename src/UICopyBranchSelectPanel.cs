/*
 * Popup listing the branch types the player has reached. UpdateView shows it and starts a
 * coroutine on the parent panel that keeps only type configs whose evolve is at most the copy's
 * current step. The coroutine then creates missing UICopyBranchTypeItem entries one per frame,
 * binds entries in order and hides the extras. Clicking the background hides it again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class UICopyBranchSelectPanel
{
	UICopyPanel Parent;

	internal GameObject go;

	UIGrid Grid;

	GameObject PART_Xuanzhixian;

	List<UICopyBranchTypeItem> AllItems = new List<UICopyBranchTypeItem>();

	public UICopyBranchSelectPanel(GameObject go, UICopyPanel parent)
	{
		this.go = go;
		this.Parent = parent;

		this.Grid = GameObjectUtil.FindChildComponent<UIGrid>(go,"Panel/Grid");
		MyEventListener.Get( GameObjectUtil.FindChild(go, "Background") ).onClick = (GameObject g) => {
			this.HideView();
		};
	}

	public void UpdateView()
	{
		go.SetActive(true);
        Parent.StartCoroutine(this.CreateAllItem());
	}
	public void HideView()
	{
		go.SetActive(false);
	}

	IEnumerator CreateAllItem()
	{
        var CurrentAllCfg = BaseCfgHelper<CopyBranchTypeCfgHelper, CopyBranchTypeCfg>.instance.GetAllCfg().FindAll(a => a.evolve <= PureSingleton<UICopyDataMgr>.instance.copyInfo.copyCfg.step);
		
        int cfgCount = CurrentAllCfg.Count;
		// Creation starts at the existing count, so entries made on earlier openings are reused.
		for (int i = AllItems.Count; i < cfgCount ; i++)
		{
			CreateItem();
			yield return null;
		}
		
		for (int i = 0; i < cfgCount; i++)
		{
			AllItems[i].UpdateItem( CurrentAllCfg[i] );
		}
		int allCount = AllItems.Count;
		for (int i = cfgCount; i < allCount; i++)
		{
			AllItems[i].HideItem();
		}
		Grid.repositionNow = true;
    }

    private void CreateItem()
    {
        if (this.PART_Xuanzhixian == null)
        {
            this.PART_Xuanzhixian = AssetMgr.LoadUIPrefab("UI_Copy/PART_Xuanzhixian");
        }
        GameObject item = GameUtil.AddChild(this.Grid.gameObject, this.PART_Xuanzhixian);
        AllItems.Add(new UICopyBranchTypeItem(item));
    }

}
