/*
 * Manages the branch task list beside the map. UpdateData sets the title to the current branch
 * type's name and starts a coroutine on the copy panel. That coroutine grows a pool of
 * UIBranchTaskItem rows, one per frame, to fit the branches for UICopyDataMgr.CurrentBranchType,
 * then binds and shows the needed rows and hides the rest. It also owns the branch type popup
 * opened by the switch button, and a buy button that asks for confirmation before requesting more
 * challenges.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;





public class UIBranchTaskListView : IDispose
{

	List<UIBranchTaskItem> itemList = new List<UIBranchTaskItem>();

	UICopyPanel copyPanel;
	
	GameObject go;

	UIGrid grid;

	GameObject partBranchPrefab;

	internal UICopyBranchSelectPanel BranchTypePanel;
	
	UILabel CurrentBranchType;
    
    public UIBranchTaskListView(UICopyPanel mCopyPanel, GameObject mGo)
	{
		this.copyPanel = mCopyPanel;
		this.go = mGo;
		
		grid = GameObjectUtil.FindChildComponent<UIGrid> (go, "Panel/Grid");
		BranchTypePanel = new UICopyBranchSelectPanel(GameObjectUtil.FindChild(go, "Title/PanSclectZhang"), mCopyPanel );
		CurrentBranchType = GameObjectUtil.FindChildComponent<UILabel>(go, "Title/Switch/SwitchBtn/Label");
		MyEventListener.Get( GameObjectUtil.FindChild(go, "Title/Switch/SwitchBtn") ).onClick = (GameObject g) => {
			BranchTypePanel.UpdateView();
		};
		MyEventListener.Get( GameObjectUtil.FindChild(go, "Title/BuyCSBtn") ).onClick = (GameObject g) => {
			// The diamond price comes from the server copy info; the confirm dialog appears only
			// if the player holds that many.
			int count = PureSingleton< UICopyDataMgr>.instance.copyInfo.buyCountDiamon;
			if (UIBagUtil.CheckMoneyEnough( MoneyType.Diamonds , count))
			{
				UIDialog.ShowTwoBtn(Language.text("ui_copy_buyCount", count), UICopyRequest.BuyCopy, null);
			}
		};
	}
	


	/// <summary>
	/// 更新列表
	/// </summary>
	public void UpdateData()
	{
		CopyBranchTypeCfg mCurrentType = PureSingleton< UICopyDataMgr>.instance.BranchType;
		CurrentBranchType.text = mCurrentType == null ? string.Empty : mCurrentType.evolveName;
        copyPanel.StartCoroutine(this.CreateAllItem());
	}

    private IEnumerator CreateAllItem()
    {
        var CurrentBranch = BaseCfgHelper<CopyBranchCfgHelper, CopyBranchCfg>.instance.GetCfgByStep(PureSingleton< UICopyDataMgr>.instance.CurrentBranchType);
		// Only missing rows are created, starting at the current pool size, with a yield after
		// each so creation spreads over frames; existing rows are reused.
		for (int i = this.itemList.Count; i < CurrentBranch.Count; i++)
        {
            this.CreateItem();
            yield return null;
        }

        // Rows beyond the branch count stay pooled but hidden, e.g. 5 rows and 3 branches leaves
        // rows 3 and 4 inactive.
        for (int i = 0; i < this.itemList.Count; i++)
        {
			if( i < CurrentBranch.Count)
			{               
				this.itemList[i].go.SetActive(true);
				this.itemList[i].UpdateItem(CurrentBranch[i]);
			}else{
				this.itemList[i].go.SetActive(false);
			}
        }
		grid.repositionNow = true;
    }
	
	private void CreateItem()
	{        
        // The prefab is loaded on first use and cached for later rows.
        if (this.partBranchPrefab == null)
		{
            this.partBranchPrefab = AssetMgr.LoadUIPrefab("UI_Copy/PART_BranchTask");
		}
        GameObject item = this.grid.gameObject.AddChild(this.partBranchPrefab);
        // The pool index makes each name distinct: Guide_Copy_Branch0, Guide_Copy_Branch1, and so
        // on.
        item.name = "Guide_Copy_Branch" + this.itemList.Count;
		itemList.Add(new UIBranchTaskItem(item));
	}
	
	public UICopyNetVo.FubenInfoSVo copyInfo
	{
		get { return  PureSingleton< UICopyDataMgr>.instance.copyInfo; }
	}



    /// <summary>
    /// 类释放
    /// </summary>
    public void Dispose()
    {
        // Each row only drops its icon texture; the rows stay in the list for reuse.
        if (itemList != null)
        {
            itemList.ForEach((item) =>
            {
                item.Dispose();
            });
        }
    }
}
