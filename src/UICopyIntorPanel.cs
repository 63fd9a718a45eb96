/*
 * Secondary panel listing a level's victory rewards and drop items. InitData takes the CopyBaseCfg
 * passed in the panel data. Each time the panel shows, both grids are emptied and refilled: money
 * rewards as scaled money items and the drop group's entries as bag items.
 */
using UnityEngine;
using UIFramework;
public class UICopyIntorPanel : UIBasePanel 
{

	UIGrid VictoryAward;
	
	UIGrid DropGrid;

	UIScrollView DropView;
	CopyBaseCfg copyCfg;

#region UIMethod
	
	protected override void InitPanelProperty()
	{
		m_PanelProperty.panelType = UIPanelType.Secondary;
		m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
	}
	protected override void OnBindPanelElements()
	{
		VictoryAward = transform.Find("VictoryAward").GetComponent<UIGrid>();
		DropGrid = transform.Find("Scroll View/DropGrid").GetComponent<UIGrid>();
		DropView = GameObjectUtil.FindChildComponent<UIScrollView>(transform,"Scroll View");
	}

	public override void InitData(PanelData panelData)
	{
		// The cast needs the panel data to hold a CopyBaseCfg, such as the branch config a task
		// row sends.
		this.copyCfg = (CopyBaseCfg)panelData.data;
	}

	protected override void OnShowPanel()
	{
		// 每次显示换成这一关的胜利奖励和掉落
		ClearGrid(VictoryAward);
		ClearGrid(DropGrid);
		copyCfg.rewardMoney.ForEach(PrintRewardMoney);
		BaseCfgHelper<DropOutCfgHelper, DropOutCfg>.instance.GetByGroup(copyCfg.dropGroup).ForEach(PrintDropOutCfg);
		VictoryAward.repositionNow = true;
		DropGrid.repositionNow = true;
	}

	void ClearGrid(UIGrid grid)
	{
		// Children are walked from last to first and deactivated before being destroyed, so they
		// are hidden at once.
		for (int i = grid.transform.childCount - 1; i >= 0; i--)
		{
			GameObject child = grid.transform.GetChild(i).gameObject;
			child.SetActive(false);
			GameObjectUtil.Destroy(child);
		}
	}
	#endregion
	protected override void AddDelegate()
	{

		MyEventListener.Get(transform.Find("CloseBtn").gameObject).onClick = (GameObject go)=>{Hide();};
	}


	void PrintRewardMoney(RewardMoney rewardMoney)
	{
		// Each reward money item is created at 0.8 scale under the victory grid.
		var ui = BagItemUtil.GetMoneyItem (VictoryAward.gameObject, new MoneyItemNture (0.8f));
		
		ui.UpdateItem (rewardMoney);
	}


	void PrintDropOutCfg(DropOutCfg outCfg)
	{
		var ui = BagItemUtil.GetBagItem (DropGrid.gameObject);
		
		ui.UpdateItem (outCfg);
	}
}
