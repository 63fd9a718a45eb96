/*
 * Wraps one branch entry marker on the story map. UpdateItem binds a branch config, moves the
 * marker to its enter point and shows the finish icon when the branch is done. Clicking an
 * unfinished marker stores the branch as the preset team's level and sends an enter request.
 */
using UnityEngine;

public class UIBranchEnterItem 
{
	public GameObject go {private set; get; }

	public CopyBranchCfg branchVo { private set; get; }

	UISprite finishIcon;

	public UIBranchEnterItem(GameObject mGo)
	{
		this.go = mGo;

		finishIcon = go.transform.Find("FinishIcon").GetComponent<UISprite>();

		MyEventListener.Get (go).onClick = OnEnterCopy;
	}

	public void UpdateItem(CopyBranchCfg branchVo)
	{
		this.branchVo = branchVo;
        go.transform.localPosition = branchVo.enterPoint;
		finishIcon.gameObject.SetActive (branchVo.isFinish);
	}

	void OnEnterCopy(GameObject go)
	{
		// Finished branches ignore clicks, so no enter request goes out for them.
		if (branchVo.isFinish)
			return;
                PureSingleton<UIPresetTeamMgr>.instance.battleType = battle.EBattleType.Branch;
        PureSingleton< UIPresetTeamMgr >.instance.levelId = branchVo.id;
		UICopyRequest.EnterCopy(PureSingleton< UIPresetTeamMgr>.instance.levelId, PureSingleton<UIPresetTeamMgr>.instance.battleType);
	}
}
