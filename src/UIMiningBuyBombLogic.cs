/*
 * Wires the bomb-purchase panel. Close only hides it. Each buy button checks the diamond balance
 * against the per-bomb cost, or ten times that cost for the ten-pack, then sends the purchase
 * request, hides the panel and reports the purchase.
 */
using UnityEngine;

public class UIMiningBuyBombLogic : UIBaseLogic<UIMiningBuyBombPanel> {

	
	protected override void InitPanel(){
		panel.OnClose = (go) => { MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.Mining_BuyBomb); };
		panel.OnBuyOne = (go) => { 
			// When diamonds are short, nothing in this handler runs, so the panel stays open and
			// no request is sent.
			if(UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, WorldRule.mining_buyBomb_cost_diamond)){
				UIMiningRequest.BuyMiningBomb(1);
				MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.Mining_BuyBomb);
				TDGAUtil.OnPurchase("购买炸弹",1,WorldRule.mining_buyBomb_cost_diamond);
			}
		};
		panel.OnBuyTen = (go) => {
			if (UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, WorldRule.mining_buyBomb_cost_diamond*10))
			{
				UIMiningRequest.BuyMiningBomb(10);
				MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.Mining_BuyBomb);
				TDGAItem.OnPurchase("购买炸弹",10,WorldRule.mining_buyBomb_cost_diamond);
			}
		};
	}

}
