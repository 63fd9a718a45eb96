/*
 * Drives the scrollable story map. UpdateData places the main level's enter button and needed
 * force from the copy info, and syncs a pool of UIBranchEnterItem markers with the branches for
 * the current branch type. GotoEnterPoint tweens the map so a point comes into view inside the map
 * bounds. The SetEffectPosition overloads move a highlight effect onto the main enter button or a
 * branch marker, and clicking the main enter button requests the next main level.
 */
using UnityEngine;
using System.Collections.Generic;



public class UICopyMapView : IDispose
{
	UICopyPanel copyPanel;

	GameObject go;

    private EffectControl FX_FB_tubiao;
    
	UITexture mapTexture;

	UILabel NeedFightForce ;

	GameObject mainEnterGo;
	UISprite mainIcon;

	List<UIBranchEnterItem> itemList = new List<UIBranchEnterItem>();

	GameObject partBranchPrefab;

	public UICopyMapView(UICopyPanel mCopyPanel, GameObject mGo)
	{
		this.copyPanel = mCopyPanel;
		this.go = mGo;
		
		mapTexture = go.GetComponent<UITexture>();

		mainEnterGo = go.transform.Find ("Guide_Copy_ThreadEnter").gameObject;
		NeedFightForce = GameObjectUtil.FindChildComponent<UILabel>(mainEnterGo,"Sprite/Num");
        FX_FB_tubiao = GameObjectUtil.FindChildComponent<EffectControl>(go, "FX_FB_tubiao");
		mainIcon = mainEnterGo.transform.Find ("didi").GetComponent<UISprite>();

		MyEventListener.Get(mainEnterGo).onClick = OnEnterCopy;
	}

	/// <summary>
	/// 更新数据
	/// </summary>
	public void UpdateData()
	{

		mainEnterGo.transform.localPosition = copyInfo.copyCfg.enterPoint;
		NeedFightForce.text = copyInfo.copyCfg.NeedForce.ToString();
		var AllCfg = BaseCfgHelper<CopyBranchCfgHelper, CopyBranchCfg>.instance.GetCfgByStep ( PureSingleton<UICopyDataMgr>.instance.CurrentBranchType );
		// Unlike the task list, all missing markers are created in the same frame.
		if (itemList.Count < AllCfg.Count)
		{
			for (int i = itemList.Count; i < AllCfg.Count; i++)
			{
				CreateItem();
			}
		}
		
		// Extra markers are hidden rather than destroyed, keeping them for later updates.
		for (int i = 0; i < itemList.Count; i++)
		{
			if (i < AllCfg.Count)
			{
				itemList[i].go.SetActive(true);
                itemList[i].UpdateItem(AllCfg[i]);
			}
			else
			{
				itemList[i].go.SetActive(false);
			}
		}
    }

	void OnEnterCopy( GameObject go )
	{
		//进入副本需要的数据
                PureSingleton<UIPresetTeamMgr>.instance.battleType = battle.EBattleType.Main;
                PureSingleton< UIPresetTeamMgr >.instance.levelId = PureSingleton< UICopyDataMgr>.instance.copyInfo.nextPassMainId;

		UICopyRequest.EnterCopy( PureSingleton< UICopyDataMgr>.instance.copyInfo.nextPassMainId, battle.EBattleType.Main);
	}

	
	private void CreateItem()
	{        
		if (this.partBranchPrefab == null)
		{
			this.partBranchPrefab = AssetMgr.LoadUIPrefab("UI_Copy/PART_BranchEnter");
		}
		GameObject item = go.AddChild(this.partBranchPrefab);
		item.name = "Guide_Copy_BranchEnter" + this.itemList.Count;
		itemList.Add(new UIBranchEnterItem(item));
	}

	public void GotoEnterPoint(Vector2 enterPoint)
	{
		// Shifting the point right by a quarter screen leaves the target left of centre once the
		// map moves by its negative; e.g. width 1280 turns x 500 into 820, so the map aims at
		// -820.
		enterPoint.x += EngineRule.GameWidth / 4;

		// The negated point is clamped before the 0.2 second tween starts.
		TweenPosition.Begin(go,0.2f,CheckLimitPostion(-enterPoint));
	}

    public void SetEffectPosition()
    {
        FX_FB_tubiao.m_target = mainIcon;
        // The effect sits above the enter button's position by half the icon height.
        FX_FB_tubiao.transform.localPosition = mainEnterGo.transform.localPosition + Vector3.up * mainIcon.height / 2;
    }
    public void SetEffectPosition(CopyBranchCfg branch)
    {
        // Markers are matched by reference to the bound config; with no match the effect falls
        // back to the main enter button.
        var enter= itemList.Find(a => a.branchVo == branch);
        if (enter == null)
        {
            SetEffectPosition();
            return;
        }
        UIWidget iconTarget = enter.go.GetComponent<UIWidget>();
        FX_FB_tubiao.m_target = iconTarget;
        FX_FB_tubiao.transform.localPosition = enter.go.transform.localPosition + Vector3.up * iconTarget.height / 2;
    }
	
	private Vector2 CheckLimitPostion(Vector2 newPostion)
	{
		// Clamps the offset between zero and minus (map size minus half the screen); e.g. map
		// width 2048 and screen width 1280 allow x from -1408 to 0.
		if (newPostion.x > 0)
		{
			newPostion.x = 0;
		}
		if (newPostion.x < -(mapTexture.width - EngineRule.GameWidth / 2))
		{
			newPostion.x = -(mapTexture.width - EngineRule.GameWidth / 2);
		}
		if (newPostion.y > 0)
		{
			newPostion.y = 0;
		}
		if (newPostion.y < -(mapTexture.height - EngineRule.GameHeight / 2))
		{
			newPostion.y = -(mapTexture.height - EngineRule.GameHeight / 2);
		}
		
		return newPostion;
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
    }
}
