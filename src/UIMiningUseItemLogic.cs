/// <summary>
/// Binds the reset dialog; cancel and close share one hide handler. Submit hides the dialog first,
/// then requests a reset only when a reset item is held or diamonds suffice. It reports a diamond
/// purchase only when the item count reads zero after the request.
/// </summary>
public class UIMiningUseItemLogic : UIBaseLogic<UIMiningUseItemPanel> {
	protected override void InitPanel(){
		panel.OnCancel = panel.OnClose = (go) => { MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.Mining_UseItem); };
		panel.OnSubmit = (go) => { 
			MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.Mining_UseItem);
			if (PureSingleton<UIBagDataMgr>.instance.GetItemNum(WorldRule.mining_reset_cost_item) == 0 && !UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, WorldRule.mining_reset_cost_diamond))
			{
				return;
			}
			UIMiningRequest.ResetMining();
			if (PureSingleton<UIBagDataMgr>.instance.GetItemNum(WorldRule.mining_reset_cost_item) == 0)
			{
				TDGAUtil.OnPurchase("重置矿区", 1, WorldRule.mining_reset_cost_diamond);
			}
		};
	}
}
