/*
 * Main copy screen panel. Binding elements builds the map view, branch task list and star reward
 * view. Each show refreshes the main level header, branch progress and child views from
 * UICopyDataMgr.copyInfo, hides the branch type popup, and posts messages that scroll the map to
 * the main enter point and place the highlight effect. OnRefreshBranch re-syncs the map and branch
 * list. On hide it releases the child views and the header icon, then unloads unused assets.
 */
using UnityEngine;
using UIFramework;

public class UICopyPanel : UIBasePanel
{
	public UIEventListener.VoidDelegate OnDetailsBtn;

	public UIEventListener.VoidDelegate OnGotoEnterBtn;

	public UICopyMapView mapView;

	public UIBranchTaskListView branchTaskListView;

	Transform branchTf;

	UITexture firstMasterIcon;

	UILabel levelNameLabel;
	
	UILabel levelNoteLabel;

	UILabel canCompleteNum;

	UILabel OpenLvLabel;

	internal UICopyStarRewardView starRewardView;
#region UIMethod
	
	protected override void InitPanelProperty()
	{
		m_PanelProperty.panelType = UIPanelType.First;
		m_PanelProperty.bgMode = UIPanelBgMode.None;
	}
	protected override void OnBindPanelElements()
	{
		mapView = new UICopyMapView (this, transform.Find ("MapAndEnter/SroryMap").gameObject);

		branchTaskListView = new UIBranchTaskListView (this, transform.Find ("Branch").gameObject);

		starRewardView = new UICopyStarRewardView(GameObjectUtil.FindChildGO (this.transform,"StarAndBaox"));

		branchTf = transform.Find ("Branch");

		firstMasterIcon = transform.Find ("Guide_Copy_Thread/FirstMasterIcon").GetComponent<UITexture>();
		
		levelNameLabel = transform.Find ("Guide_Copy_Thread/LevelName").GetComponent<UILabel>();
		
		levelNoteLabel = transform.Find ("Guide_Copy_Thread/LevelNote").GetComponent<UILabel>();

		OpenLvLabel = transform.Find ("Guide_Copy_Thread/OpenLv").GetComponent<UILabel>();

		canCompleteNum = transform.Find ("Branch/Title/CanComplete/Num").GetComponent<UILabel>();
	}

	protected override void AddDelegate()
	{
		// The delegate values are read when AddDelegate runs, so later assignments to OnDetailsBtn
		// or OnGotoEnterBtn do not reach these listeners.
		MyEventListener.Get (transform.Find ("Guide_Copy_Thread/ShowBtn").gameObject).onClick = this.OnDetailsBtn;
		MyEventListener.Get (transform.Find ("Guide_Copy_Thread").gameObject).onClick = this.OnGotoEnterBtn;
	}

    protected override void OnShowPanel()
    {
        UpdateData();
        branchTaskListView.BranchTypePanel.HideView();
        MessageCenter.PostMessage(EMessage.Copy_Goto_Enter, copyInfo.copyCfg.enterPoint);
        MessageCenter.PostMessage(EMessage.Copy_SetEffectPosition);
    }

    #endregion

	public void UpdateData()
	{
        firstMasterIcon.mainTexture = AssetMgr.LoadIcon(copyInfo.firstMonsterCfg.icon);

		levelNameLabel.text = copyInfo.copyCfg.titleDes;
		
		levelNoteLabel.text = copyInfo.copyCfg.description;

        OpenLvLabel.text = Language.text("UI_Copy_NeedForce", copyInfo.copyCfg.NeedForce);

		// Shows canFinihsNum against num_branch_everyday from the VIP config for the player's VIP
		// level.
		canCompleteNum.text = TextUtil.GetProgressText (copyInfo.canFinihsNum, BaseCfgHelper<VIPCfgHelper, VIPCfg>.instance.GetCfg(PlayerData.playerVo.vipLevel).num_branch_everyday, false);

		// The branch list shows only once a branch type above 0 has been chosen.
		branchTf.gameObject.SetActive (PureSingleton< UICopyDataMgr>.instance.CurrentBranchType > 0);

		OnRefreshBranch ();

		starRewardView.UpdateView();
	}



	public UICopyNetVo.FubenInfoSVo copyInfo
	{
        get { return PureSingleton<UICopyDataMgr>.instance.copyInfo; }
	}

	public void OnRefreshBranch()
	{
		MessageCenter.PostMessage(EMessage.Copy_Goto_Enter, copyInfo.copyCfg.enterPoint);

        // The effect is moved back to the main enter button before the branch markers are rebuilt.
        mapView.SetEffectPosition();
		mapView.UpdateData ();

		branchTaskListView.UpdateData ();

		canCompleteNum.text = TextUtil.GetProgressText (copyInfo.canFinihsNum, BaseCfgHelper<VIPCfgHelper, VIPCfg>.instance.GetCfg(PlayerData.playerVo.vipLevel).num_branch_everyday, false);
	}


	protected override void OnHidePanel()
    {
        if (mapView != null)
        {
            mapView.Dispose();
        }

        if (branchTaskListView != null)
        {
            branchTaskListView.Dispose();
        }
        if (firstMasterIcon)
        {
            firstMasterIcon.mainTexture = null;
        }
        base.OnHidePanel();
        // Runs after the header icon texture is cleared, so that texture is no longer referenced
        // by this panel.
        Resources.UnloadUnusedAssets();
	}


}
