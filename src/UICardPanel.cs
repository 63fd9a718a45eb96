/*
 * Shows one card's detail screen. Binding creates the sub-views from named children of the panel's
 * transform and builds a five-button action group. Each show takes the card from the data stored
 * by InitData, refreshes the attribute and center views, and selects a tab from that data. The
 * group's change callback assigns CurrentView, which hides the old tab view and shows and fills
 * the new one. CheckActionType refuses tabs whose module is not open. Arrows, the question button
 * and background input go to public delegates or to the center view's model, and hiding disposes
 * three views and then unloads unused assets.
 */
using System;
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

public class UICardPanel : UIBasePanel
{
	#region Panel Views
	public UICardAttributeView attributeView { get; private set; }

	public UICardCenterView centerView { get; private set; }

	public UICardSkillView skillView { get; private set; }

	public UICardEquipView equipView { get; private set; }

	public UICardEvolveView evolveView { get; private set; }

	public UICardUpgradeView upgradeView { get; private set; }

	public UICardRuneView runeView { get; private set; }

	public UICardIntroduceView introduceView;

	/// <summary>
	/// The tab view on the right now on screen. It is null until the action group first selects a
	/// tab, so code that reads it directly must handle null.
	/// </summary>
	public UICardBaseView currentView;

	/// <summary>
	/// This property is write-only. It hides the previous view before showing the new one, so at
	/// most one tab view is visible through it. The new view is filled with a reset flag of true,
	/// and assigning null only hides the current view.
	/// </summary>
	public UICardBaseView CurrentView
	{
		set {
			if (currentView != null)
				currentView.HideView ();

			currentView = value;
			if (currentView != null) {
				currentView.ShowView ();
				currentView.UpdateData (cardVo, true);
			}
		}
	}
	#endregion

	#region Panel Event Callback Event
	/// <summary>
	/// These delegate fields are copied into the listeners when AddDelegate runs, so a value
	/// assigned after that call never reaches the buttons.
	/// </summary>
	public UIEventListener.VoidDelegate OnLeftSwitchCard;

	public UIEventListener.VoidDelegate OnRightSwitchCard;

	public UIEventListener.VoidDelegate OnNormalEvolve;

	public UIEventListener.VoidDelegate OnSuperEvolve;

	public UIEventListener.VoidDelegate OnAddStar;

	public UIEventListener.VoidDelegate OnDetails;
	#endregion

	#region Panel Common Property
	/// <summary>
	/// Stored by InitData and read on every show for the card and the initial action.
	/// </summary>
	private UICardPanelData data;

	public CardVo cardVo { get; private set;}
	private UIGroup actionGroup;

	private GameObject leftGo, rightGo;

	/// <summary>
	/// Each mark is the SpriteMark child of the matching bottom button and is found during binding;
	/// the SetXMark methods use them unchecked.
	/// </summary>
	private GameObject SkillMark,EvolutionMark,EquipMark;
	#endregion

	protected override void InitPanelProperty()
	{
		m_PanelProperty.panelType = UIPanelType.First;
		m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_Event;
		parentId = EPanelID.CardLibrary;
	}

	protected override void OnBindPanelElements()
	{
		attributeView = new UICardAttributeView (this, transform.Find ("CardData").gameObject);

		centerView = new UICardCenterView(this, transform.Find ("CenterPart").gameObject);

		skillView = new UICardSkillView (this, transform.Find ("RightPart/PopRobotSkill").gameObject);

		equipView = new UICardEquipView (this, transform.Find ("RightPart/PopRobotEquip").gameObject);

		evolveView = new UICardEvolveView (this, transform.Find ("RightPart/PopRobotEvolve").gameObject);

		upgradeView = new UICardUpgradeView (this, transform.Find ("RightPart/PopRobotUpLv").gameObject);

		runeView = new UICardRuneView(this, GameObjectUtil.FindChildGO(transform, "RightPart/PopJingneng"));

		introduceView = new UICardIntroduceView (this, GameObjectUtil.FindChildGO (transform, "IntroducePanel"));

		leftGo = transform.Find ("RightAndLeft/L_buttom").gameObject;

		rightGo = transform.Find ("RightAndLeft/R_buttom").gameObject;

		List<GameObject> allAction = new List<GameObject> ();

		// Button i (1 to 5) maps to enum value i - 1, so Guide_CardInfo_Bottom_Btn3 becomes value
		// 2. Each button's list position therefore equals its enum value, which CheckActionType
		// and OnActionGroupChange rely on when they cast the group index back.
		for (int i = 1; i <= 5; i++) {
			EUICardAction type = (EUICardAction)(i - 1);

			GameObject go = transform.Find ("BottomPart/Panel/Guide_CardInfo_Bottom_Btn" + i).gameObject;

			bool isOpen;

			// The four gated actions read their open flag with false as the second argument, while
			// CheckActionType passes true. Any other action, such as Upgrade, counts as open.
			switch(type) {
			case EUICardAction.Equip:
				isOpen=BaseCfgHelper<ModuleOpenCfgHelper,ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.CardMain_Equip,false)==OpenFlag.Open;
				EquipMark=GameObjectUtil.FindChild(go,"SpriteMark");
				break;
			case EUICardAction.Evolve:
				isOpen=BaseCfgHelper<ModuleOpenCfgHelper,ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.CardMain_Evolution,false)==OpenFlag.Open;
				EvolutionMark=GameObjectUtil.FindChild(go,"SpriteMark");
				break;
			case EUICardAction.Skill:
				isOpen=BaseCfgHelper<ModuleOpenCfgHelper,ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.CardMain_SkillUpLv,false)==OpenFlag.Open;
				SkillMark=GameObjectUtil.FindChild(go,"SpriteMark");
				break;
			case EUICardAction.Rune:
				isOpen=BaseCfgHelper<ModuleOpenCfgHelper,ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Card_Gem,false)==OpenFlag.Open;
				break;
			default:
				isOpen=true;
				break;
			}

			// Closed modules are only grayed, and their buttons still join the group, so the group
			// indices stay aligned with the enum.
			if (isOpen)
				ColorUtil.Colour (go);
			else
				ColorUtil.Gray (go,false);

			allAction.Add (go);
		}
		actionGroup = new UIGroup (allAction, OnActionGroupChange,CheckActionType);
	}

	/// <summary>
	/// Given to the UIGroup as its check. It returns false only for Equip, Evolve, Skill or Rune
	/// when that module's flag, read with true, is not Open; every other index passes.
	/// </summary>
	private bool CheckActionType(int index)
	{
		switch ((EUICardAction)index) {
		case EUICardAction.Equip:
			if (BaseCfgHelper<ModuleOpenCfgHelper,ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.CardMain_Equip,true)!=OpenFlag.Open)
				return false;
			break;
		case EUICardAction.Evolve:
			if (BaseCfgHelper<ModuleOpenCfgHelper,ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.CardMain_Evolution,true)!=OpenFlag.Open)
				return false;
			break;
		case EUICardAction.Skill:
			if (BaseCfgHelper<ModuleOpenCfgHelper,ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.CardMain_SkillUpLv,true)!=OpenFlag.Open)
				return false;
			break;
		case EUICardAction.Rune:
			if (BaseCfgHelper<ModuleOpenCfgHelper,ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Card_Gem,true)!=OpenFlag.Open)
				return false;
			break;
		default:
			break;
		}

		return true;
	}

	#region Event Delegate Callback

	public override void BgClickEvent ()
	{
		centerView.model.PlayAnimation ();
	}

	public override void BgDragEvent (Vector2 delta)
	{
		centerView.model.Rotate (delta);
	}

	public override void InitData (PanelData panelData)
	{
		data = (UICardPanelData)panelData.data;
	}

	/// <summary>
	/// The introduction view is hidden first. UpdateData then runs with false, which sets
	/// centerView.OnEnter to true. Only after that is the tab selected, which fills the tab view
	/// through CurrentView.
	/// </summary>
	protected override void OnShowPanel ()
	{
		introduceView.HideView ();
		cardVo = data.card;
		UpdateData (cardVo,false);
		actionGroup.Change ((int)data.actionType);
	}

	protected override void AddDelegate ()
	{
		MyEventListener.Get (leftGo).onClick = OnLeftSwitchCard;

		MyEventListener.Get (rightGo).onClick = OnRightSwitchCard;

		MyEventListener.Get (GameObjectUtil.FindChildGO (transform, "RightPart/QuestionBtn")).onClick = OnDetails;

		evolveView.AddDelegate ();

		skillView.AddDelegate ();
	}

	/// <summary>
	/// An index outside these five cases leaves CurrentView unchanged.
	/// </summary>
	private void OnActionGroupChange(int index)
	{
		switch ((EUICardAction)index) {
		case EUICardAction.Upgrade:
			CurrentView = upgradeView;
			break;
		case EUICardAction.Equip:
			CurrentView = equipView;
			break;
		case EUICardAction.Evolve:
			CurrentView = evolveView;
			break;
		case EUICardAction.Skill:
			CurrentView = skillView;
			break;
		case EUICardAction.Rune:
			CurrentView = runeView;
			break;
		}
	}

	#endregion

	#region Panel Public Function

	/// <summary>
	/// 刷新card 主面板
	/// </summary>
	/// <param name="mCardVo">Card vo.</param>
	public void UpdateData(CardVo mCardVo,bool upDateExp=true)
	{
		// OnEnter is the inverse of upDateExp: it is true for the first fill on show and false for
		// later refreshes, where the argument defaults to true.
		centerView.OnEnter = !upDateExp;

		cardVo=mCardVo;

		SetSwitchArrowState ();

		attributeView.UpdateData (cardVo, true);

		centerView.UpdateData (cardVo, true);

		// On the first show no tab is chosen yet, so this is skipped and the tab is filled later
		// by the CurrentView setter with reset true.
		if(currentView!=null)
			currentView.UpdateData (cardVo, false);

        SetEvolutionMark();
		SetSkillMark ();
		// If the Equip tab is selected, SetEquipMark refreshes currentView again with reset true.
		// The equip view is then filled twice per UpdateData call, first with false and then with
		// true.
		SetEquipMark();
	}

	/// <summary>
	/// Each arrow is hidden at its end of the card library list. With three cards and this card at
	/// index 2, left shows and right hides; with a single card both hide.
	/// </summary>
	private void SetSwitchArrowState()
	{
		int index = PureSingleton<UICardDataMgr>.instance.GetCardLibliryIndex (cardVo);

		int lastIndex = PureSingleton<UICardDataMgr>.instance.cardLibliryList.Count - 1;

		leftGo.SetActive (index != 0);

		rightGo.SetActive (index != lastIndex);
	}

	public void RefreshData()
	{
		// Reloads the card by its id from UICardDataMgr so that changes stored there appear on
		// screen, using the non-first-show path.
		UpdateData (PureSingleton<UICardDataMgr>.instance.GetCard (cardVo.cardId), true);
	}

	public void SetEvolutionMark()
	{
		this.EvolutionMark.SetActive (PureSingleton<RedPointManager>.instance.GetCardEvolutionPoint (cardVo.cardId));
	}

	public void SetSkillMark()
	{
		this.SkillMark.SetActive (PureSingleton<RedPointManager>.instance.GetCardSkillPoint (cardVo.cardId));
	}

	public void SetEquipMark()
	{
		this.EquipMark.SetActive(PureSingleton<RedPointManager>.instance.GetCardEquipPoint(cardVo.cardId));

		// Compares the group's selected index with the Equip value, so the refresh happens only
		// while that tab is active.
		if (actionGroup.value == (int)EUICardAction.Equip)
			currentView.UpdateData (cardVo, true);
	}
	#endregion

	protected override void OnHidePanel ()
	{
		// Only the center, equip and evolve views are disposed here. UnloadUnusedAssets runs last,
		// after base.OnHidePanel, so assets no longer referenced once the views are released can
		// be unloaded.
		if(centerView!=null)
			centerView.Dispose ();

		if (equipView != null)
			equipView.Dispose ();

		if (evolveView != null)
			evolveView.Dispose ();

		base.OnHidePanel ();

		Resources.UnloadUnusedAssets ();
	}
}
