/// <summary>
/// Binds the bomb dialog. Cancel requests cancelling the dig, and use requests mining the panel's
/// index with the bomb flag true; both then show the waiting indicator and hide the dialog. Close
/// only hides it.
/// </summary>
public class UIMiningUseBombLogic : UIBaseLogic<UIMiningUseBombPanel>{
	protected override void InitPanel(){
		panel.OnCancel = (go) => { UIMiningRequest.CancelMining(); UIWaiting.Show(); MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.Mining_UseBomb); };
		panel.OnClose = (go) => { MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.Mining_UseBomb); };
        panel.OnUse = (go) => { UIMiningRequest.Mining(panel.data.index,true); UIWaiting.Show(); MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.Mining_UseBomb); };
	}
}
