using UnityEngine;
using UIFramework;
/// <summary>
/// Detail panel for one stage; the panel data must be a CopyBaseCfg.
/// </summary>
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
		this.copyCfg = (CopyBaseCfg)panelData.data;
	}
	#endregion
	protected override void AddDelegate()
	{

		MyEventListener.Get(transform.Find("CloseBtn").gameObject).onClick = (GameObject go)=>{Hide();};
	}


	void PrintRewardMoney(RewardMoney rewardMoney)
	{
		// Reward money icons are drawn at 0.8 scale.
		var ui = BagItemUtil.GetMoneyItem (VictoryAward.gameObject, new MoneyItemNture (0.8f));
		
		ui.UpdateItem (rewardMoney);
	}


	void PrintDropOutCfg(DropOutCfg outCfg)
	{
		var ui = BagItemUtil.GetBagItem (DropGrid.gameObject);
		
		ui.UpdateItem (outCfg);
	}
}
