/*
 * Drives one row of the branch task list: the constructor caches child widgets and wires four
 * click handlers, and UpdateItem fills them from a branch config. Clicking the row posts messages
 * that scroll the map to the branch and move the highlight effect onto it. The show button opens
 * the intro panel with this config. Sweep acts only on unfinished branches the VIP check allows,
 * and reset only on finished ones when diamonds suffice. Every handler reads branchVo, so
 * UpdateItem must run before any click.
 */
using UnityEngine;

public class UIBranchTaskItem :IDispose
{

	public GameObject go { private set; get; }
	
	public CopyBranchCfg branchVo { private set; get; }
	
	UITexture firstMasterIcon;
	
	UILabel levelNameLabel;
	//
	UILabel levelNoteLabel;
	
	UISprite completeSprite;
		
	UIGrid starGrid;


	UnityEngine.GameObject saodanBtn  ;

	UIButton  moppingUp   ;

	UnityEngine.GameObject chongzhiBtn  ;
	
	
	public UIBranchTaskItem(GameObject mGo)
	{
		this.go = mGo;
		
		firstMasterIcon = go.transform.Find ("FirstMasterIcon").GetComponent<UITexture>();
		
		levelNameLabel = go.transform.Find ("LevelName").GetComponent<UILabel>();

		levelNoteLabel = go.transform.Find ("LevelNote").GetComponent<UILabel>();

		completeSprite = go.transform.Find("Complete").GetComponent<UISprite>();

		starGrid = go.transform.Find ("StarGrid").GetComponent<UIGrid>();
		saodanBtn = GameObjectUtil.FindChild( go ,"saodanBtn");
		moppingUp   = saodanBtn.GetComponent<UIButton>();
		chongzhiBtn = GameObjectUtil.FindChild(go ,"chongzhiBtn");

		MyEventListener.Get(go).onClick = (GameObject o) => {
			MessageCenter.PostMessage(EMessage.Copy_Goto_Enter, branchVo.enterPoint);
			MessageCenter.PostMessage(EMessage.Copy_SetEffectPosition,branchVo);
		};


		MyEventListener.Get(go.transform.Find("ShowBtn").gameObject).onClick = (GameObject o)=>{
			MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.CopyIntor, new UIFramework.PanelData(branchVo));
		};

		MyEventListener.Get(moppingUp.gameObject ).onClick = (GameObject o)=>{

			// Sweep is only for unfinished branches; finished ones use the reset button instead.
			if( branchVo.isFinish )return ;

			if (!BaseCfgHelper<VIPCfgHelper,VIPCfg>.instance.GetMoppingUpJurisdiction(branchVo.difficulty))
			{
				// The dialog text is filled with what GetFirstOpenSweep returns for this
				// difficulty, followed by the difficulty itself.
				UIDialog.Show(Language.text("ui_copy_SweepTips_VIPNotEnough",BaseCfgHelper<VIPCfgHelper,VIPCfg>.instance.GetFirstOpenSweep(branchVo.difficulty),branchVo.difficulty));
				return ;
			}

			PureSingleton<UIPresetTeamMgr>.instance.battleType = battle.EBattleType.Branch;
			PureSingleton<UIPresetTeamMgr>.instance.levelId = branchVo.id;
			UICopyRequest.FubenSweep(branchVo.id);
							
		};

        MyEventListener.Get(chongzhiBtn).onClick = (GameObject g) => {
            if (!branchVo.isFinish)
            {
                return;
            }
            // When diamonds fall short nothing more happens here; otherwise the reset is sent only
            // after the player confirms the dialog.
            if (UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, WorldRule.reset_branch_money))
            {
                UIDialog.ShowTwoBtn(Language.text("ui_copy_resetTips", WorldRule.reset_branch_money), () => {
                    UICopyRequest.Reset(branchVo.id);
                }, null);
            }
        };

	}
	
	
	
	public void UpdateItem(CopyBranchCfg branchVo)
	{
		this.branchVo = branchVo;

		var monsterId = branchVo.GetEnemyGroup1()[0].x ;
		var cfg = BaseCfgHelper<MonsterCfgHelper,MonsterCfg>.instance.GetCfg(monsterId);
        string icon = cfg.icon;

        firstMasterIcon.mainTexture = AssetMgr.LoadIcon(icon);
		
		levelNameLabel.text = branchVo.sectionName;
		
		levelNoteLabel.text = branchVo.description;
		
		completeSprite.gameObject.SetActive(branchVo.isFinish);
		
		SetStar(branchVo.difficulty);

		// Exactly one of sweep and reset is visible: sweep while unfinished, reset once finished.
		saodanBtn.SetActive (!branchVo.isFinish);

		chongzhiBtn.SetActive(branchVo.isFinish);

		// Allowed and unfinished enables the button; allowed but finished disables it; not allowed
		// leaves its previous state, so a click still reaches the handler, which shows the VIP
		// dialog.
		if( BaseCfgHelper<VIPCfgHelper,VIPCfg>.instance.GetMoppingUpJurisdiction(branchVo.difficulty ) && !branchVo.isFinish ){
			
			moppingUp.state = UIButtonColor.State.Normal;
			
			moppingUp.enabled = true;
		}else if( BaseCfgHelper<VIPCfgHelper,VIPCfg>.instance.GetMoppingUpJurisdiction(branchVo.difficulty )){
			moppingUp.enabled = false;
			moppingUp.state = UIButtonColor.State.Disabled;
		}
		
	}
	
	void SetStar(int num)
	{
		// Shows the first num of the three Hardstar children, e.g. num 2 shows Hardstar1 and
		// Hardstar2 and hides Hardstar3; any num of 3 or more shows all three.
		for (int i = 0; i < 3; i++)
		{
			if (i < num)
			{
				starGrid.transform.Find ("Hardstar"+ (i+1)).gameObject.SetActive (true);
			}
			else
			{
				starGrid.transform.Find ("Hardstar"+ (i+1)).gameObject.SetActive (false);
			}
		}
		starGrid.repositionNow = true;
	}

	public void Dispose()
	{
		// Only the icon texture reference is cleared; the row's GameObject stays in place.
		if(firstMasterIcon)
		{
			firstMasterIcon.mainTexture = null;
		}
	}
}
