/*
 * Shows the evolve section of the card panel in one of three modes set by cardVo.cfg. If advanceTo
 * is nonzero, it shows normal advance with needed items and coin cost. If there are evolutions, it
 * shows the super-evolve area with its button; otherwise it shows that area without the button.
 * Separately, it shows up-star piece costs when UpstarCfg exists, or the max-star marker when it
 * is null. OnUpStar and OnEvolve place an effect over the center view's star grid and post
 * Card_Change after 2300 ms.
 */
using System.Collections.Generic;
using Data;
using UnityEngine;

public class UICardEvolveView : UICardBaseView
{
    GameObject NormalEvolve;
    List<UINeedItem> NE_Equip = new List<UINeedItem>();
    UILabel NE_GoldCost;

    GameObject SuperEvolve;
    GameObject BtnEvolve;

    GameObject RobotPiece;
    UILabel RP_GoldCost;
    UIGrid PieceGrid;
    List<UINeedItem> RP_Piece = new List<UINeedItem>();

    GameObject MaxStar;

    UILabel PieceNum;
    GameObject FX_jingjie;
    GameObject FX_jiaxing;
	
	public UICardEvolveView(UICardPanel mCardPanel, GameObject mGo) : base(mCardPanel, mGo)
	{
	}

	protected override void OnBindPanelElements()
	{
        Transform trans = go.transform.Find("NormalEvolve");
        NormalEvolve = trans.gameObject;
        // Four fixed need-item slots, so needItem must have at most four entries for the indexing
        // in UpdateData.
        for (int i = 0; i < 4; ++i)
        {
            NE_Equip.Add(new UINeedItem(trans.Find("Equipments/Equip" + i).gameObject,false));
        }
        NE_GoldCost = trans.Find("GoldCost").GetComponent<UILabel>();

        trans = go.transform.Find("SuperEvolve");
        SuperEvolve = trans.gameObject;
        BtnEvolve = trans.Find("BtnEvolve").gameObject;

        trans = go.transform.Find("RobotPiece");
        RobotPiece = trans.gameObject;
        RP_GoldCost = trans.Find("GoldCost").GetComponent<UILabel>();
        PieceNum = GameObjectUtil.FindChildComponent<UILabel>(trans, "wanning/PieceNum");

        trans = trans.Find("Grid");
        PieceGrid = trans.GetComponent<UIGrid>();
        // Two fixed piece slots; upCfg.num must have at most two entries, and cfg.pcs at least as
        // many as num.
        for (int i = 0; i < 2; ++i)
        {
            RP_Piece.Add(new UINeedItem(trans.Find("Piece" + i).gameObject,true));
        }

        MaxStar = go.transform.Find("MaxStar").gameObject;
	}

    public void AddDelegate()
    {
        // Clicks go to the owning card panel's handlers; AddDelegate is public and not an override
        // of the base binding step.
        MyEventListener.Get(GameObjectUtil.FindChild(go, "NormalEvolve/Guide_CardInfo_BtnNormalEvolve")).onClick = cardPanel.OnNormalEvolve;
        MyEventListener.Get(BtnEvolve).onClick = cardPanel.OnSuperEvolve;
        MyEventListener.Get(GameObjectUtil.FindChild(go, "RobotPiece/BtnAddStar")).onClick = cardPanel.OnAddStar;
    }
    protected override void UpdateData(bool wantReset)
    {
        if (cardVo.cfg.advanceTo != 0)
        {
            NormalEvolve.SetActive(true);
            SuperEvolve.SetActive(false);
            CardAdvanceCfg adCfg = cardVo.AdvanceCfg;
            for (int i = 0; i < adCfg.needItem.Count; ++i)
            {
                NE_Equip[i].UpdateData(adCfg.needItem[i]);
            }
            // Leftover slots get UpdateData(null); with 2 needed items, slots 2 and 3 are cleared.
            for (int i = adCfg.needItem.Count; i < NE_Equip.Count; ++i)
            {
                NE_Equip[i].UpdateData(null);
            }

            NE_GoldCost.text = Language.text("ui_Gold_Cost", adCfg.coin);
        }
        else if (cardVo.cfg.evolutions.Count > 0)
        {
            NormalEvolve.SetActive(false);
            SuperEvolve.SetActive(true);
            BtnEvolve.SetActive(true);
        }
        else
        {
            NormalEvolve.SetActive(false);
            BtnEvolve.SetActive(false);
            SuperEvolve.SetActive(true);
        }

        CardUpstarCfg upCfg = cardVo.UpstarCfg;
        // RobotPiece and MaxStar are exclusive: exactly one of them shows, depending on UpstarCfg.
        RobotPiece.SetActive(upCfg != null);
        MaxStar.SetActive(upCfg == null);

        if (upCfg != null)
        {
            RP_GoldCost.text = Language.text("ui_Gold_Cost", upCfg.coin);
            for (int i = 0; i < upCfg.num.Count; ++i)
            {
                // Pairs the i-th entry of cfg.pcs with the i-th required count.
                ItemData item = new ItemData(cardVo.cfg.pcs[i], upCfg.num[i]);
                RP_Piece[i].UpdateData(item);
            }
            for (int i = upCfg.num.Count; i < RP_Piece.Count; ++i)
            {
                // Unused piece slots are hidden, and the grid is repositioned so the shown ones
                // close up.
                RP_Piece[i].go.SetActive(false);
            }

            PieceGrid.repositionNow = true;
        }

        // Shows the bag count of universal pieces, the same as the library panel.
        PieceNum.text = Language.text("UI_cards_ChangeP2", PureSingleton<UIBagDataMgr>.instance.GetItemNum(UIBagConst.UniversalPieceID));
    }

	public void OnUpStar()
	{
		// The effect prefab is loaded once and cached; each call adds a new instance as a child of
		// go, keeping its transform.
		if (FX_jiaxing == null)
		{
			FX_jiaxing = AssetMgr.LoadFx("FX_jiaxing");
		}
		GameObject effGo = GameObjectUtil.AddChildKeepTransform(go, FX_jiaxing);
		EffectControl effectControl = effGo.AddComponent<EffectControl>();
		// Targets the first UIWidget under the star grid and renders in front of it at depth 1.
		effectControl.m_target = cardPanel.centerView.starGrid.GetComponentInChildren<UIWidget>();
		effectControl.m_type = EffectControl.RenderType.FRONT;
		effectControl.m_depth = 1;
		// Card_Change is posted 2300 ms later, so listeners refresh after the effect has played
		// for that time.
		TimerBaseManager<TimerManager>.instance.DoOnce(2300, new Handler(() =>
		{
			MessageCenter.PostMessage(EMessage.Card_Change);
		}));
	}
	
	public void OnEvolve()
	{
		if (FX_jingjie == null)
		{
			FX_jingjie = AssetMgr.LoadFx("FX_jingjie");
		}
		GameObject effGo = GameObjectUtil.AddChildKeepTransform(go, FX_jingjie);
		EffectControl effectControl = effGo.AddComponent<EffectControl>();
		effectControl.m_target = cardPanel.centerView.starGrid.GetComponentInChildren<UIWidget>();
		effectControl.m_type = EffectControl.RenderType.FRONT;
		effectControl.m_depth = 1;
		TimerBaseManager<TimerManager>.instance.DoOnce(2300, new Handler(() =>
		{
			MessageCenter.PostMessage(EMessage.Card_Change);
		}));
	}

    public override void Dispose()
    {
        base.Dispose();
        // Clears the cached prefabs, so the next effect call loads them again.
        FX_jingjie = null;
        FX_jiaxing = null;

        if (NE_Equip != null)
        {
            NE_Equip.ForEach((item) => { item.Dispose(); });
        }

        if (RP_Piece != null)
        {
            RP_Piece.ForEach((item) => { item.Dispose(); });
        }
    }
}
