/*
 * Fills a card's attribute panel with thirteen numeric values, each written into a label under a
 * named child of the view's root. The labels are bound once, while the base constructor runs. Each
 * UpdateData call then picks the source: a card marked isDecompose shows the base numbers from its
 * config, and any other card shows the values carried on the card itself.
 */
using System.Globalization;
using UnityEngine;

public class UICardAttributeView : UICardBaseView
{
    private UILabel hpLabel;
    private UILabel mpLabel;
    private UILabel patkLabel;
    private UILabel matkLabel;
    private UILabel movementLabel;
    private UILabel jumpLabel;
    private UILabel speedLabel;
    private UILabel evaLabel;
    private UILabel pdefLabel;
    private UILabel mdefLabel;
    private UILabel hitLabel;
    private UILabel criLabel;
    private UILabel resistCriLabel;

    public UICardAttributeView(UICardPanel mCardPanel, GameObject mGo) : base(mCardPanel, mGo)
    {
    }

    /// <summary>
    /// This runs from the base constructor. A wrong path makes Transform.Find return null, so
    /// GetComponent throws; the child names must match the prefab exactly. The hit value goes into
    /// the child named DEX.
    /// </summary>
    protected override void OnBindPanelElements()
    {
        hpLabel = go.transform.Find("HP/Value").GetComponent<UILabel>();
        mpLabel = go.transform.Find("MP/Value").GetComponent<UILabel>();
        patkLabel = go.transform.Find("PATK/Value").GetComponent<UILabel>();
        matkLabel = go.transform.Find("MATK/Value").GetComponent<UILabel>();
        movementLabel = go.transform.Find("MOV/Value").GetComponent<UILabel>();
        jumpLabel = go.transform.Find("JUM/Value").GetComponent<UILabel>();
        speedLabel = go.transform.Find("SPE/Value").GetComponent<UILabel>();
        evaLabel = go.transform.Find("EVA/Value").GetComponent<UILabel>();
        pdefLabel = go.transform.Find("PDEF/Value").GetComponent<UILabel>();
        mdefLabel = go.transform.Find("MDEF/Value").GetComponent<UILabel>();
        hitLabel = go.transform.Find("DEX/Value").GetComponent<UILabel>();
        criLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "CRI/Value");
        resistCriLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "RCRI/Value");
    }

    protected override void UpdateData(bool wantReset)
    {
        // Both branches write the same thirteen labels, so switching between a decomposed and a
        // normal card leaves no stale value.
        if (cardVo.isDecompose)
        {
            CardCfg cfg = cardVo.cfg;
            hpLabel.text = cfg.hp.ToString();
            mpLabel.text = cfg.mp.ToString();
            patkLabel.text = cfg.patk.ToString();
            matkLabel.text = cfg.matk.ToString();
            movementLabel.text = cfg.movement.ToString();
            // Jump is formatted with the invariant culture so its text does not change with the
            // device's regional settings.
            jumpLabel.text = cfg.jump.ToString(CultureInfo.InvariantCulture);
            speedLabel.text = cfg.speed.ToString();
            evaLabel.text = cfg.eva.ToString();
            pdefLabel.text = cfg.pdef.ToString();
            mdefLabel.text = cfg.mdef.ToString();
            hitLabel.text = cfg.hit.ToString();
            criLabel.text = cfg.critical.ToString();
            resistCriLabel.text = cfg.resistCritical.ToString();
        }
        else
        {
            hpLabel.text = cardVo.hp.ToString();
            mpLabel.text = cardVo.mp.ToString();
            patkLabel.text = cardVo.patk.ToString();
            matkLabel.text = cardVo.matk.ToString();
            movementLabel.text = cardVo.movement.ToString();
            jumpLabel.text = cardVo.jump.ToString(CultureInfo.InvariantCulture);
            speedLabel.text = cardVo.speed.ToString();
            evaLabel.text = cardVo.eva.ToString();
            pdefLabel.text = cardVo.pdef.ToString();
            mdefLabel.text = cardVo.mdef.ToString();
            hitLabel.text = cardVo.hit.ToString();
            criLabel.text = cardVo.critical.ToString();
            resistCriLabel.text = cardVo.resistCritical.ToString();
        }
    }
}
