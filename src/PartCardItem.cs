/*
 * Wraps one card cell prefab. The constructor finds the optional child widgets once, and each
 * UpdateItem overload fills them from an owned card, an evolution target or a bare config. The
 * CardItemNture passed in decides which parts may show and whether a click calls back with this
 * item. Every widget is null-checked, so a prefab lacking a part still works. ShowCfg, SetLevel
 * and SetStar are shared by all overloads and run before the badge toggles.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 一个卡牌格子（预设 UI_Cards/PART_Card）：头像、名字、等级、星级、属性和职业，以及上阵、红点、护送、远征血量标记。
/// 可以显示拥有的卡牌（CardVo）、进化目标（CardEvolutionCfg）或只有配置的卡牌（图鉴、羁绊）。
/// </summary>
public class PartCardItem : IDispose
{
    public GameObject go;
    public CardVo cardVo;
    public CardCfg cardCfg;
    public CardEvolutionCfg evolution;

    /// <summary>
    /// Display options fixed at construction; every refresh reads its flags again.
    /// </summary>
    private CardItemNture nture;
    private UITexture icon;
    private UISprite frame;
    private UILabel nameLabel;
    private UILabel levelLabel;
    private List<GameObject> stars = new List<GameObject>();
    private UIGrid starGrid;
    private UISprite attribute;
    private UISprite career;
    private GameObject battleMark;
    private GameObject redPoint;
    private GameObject convoy;
    private UISprite trainHp;

    /// <summary>
    /// 不响应点击的格子，显示等级、星级、属性
    /// </summary>
    public PartCardItem(GameObject go) : this(go, new CardItemNture(null, 1f, true, true, true, false, false, false, false, false))
    {
    }

    public PartCardItem(GameObject go, CardItemNture nture)
    {
        this.go = go;
        this.nture = nture;
        icon = GameObjectUtil.FindChildComponent<UITexture>(go, "Icon");
        frame = GameObjectUtil.FindChildComponent<UISprite>(go, "Frame");
        nameLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "Name");
        levelLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "Level");
        starGrid = GameObjectUtil.FindChildComponent<UIGrid>(go, "Stars");
        if (starGrid != null)
        {
            // Children of Stars must be named Star0..StarN-1, because each index is looked up by
            // that name.
            for (int i = 0; i < starGrid.transform.childCount; i++)
            {
                stars.Add(starGrid.transform.Find("Star" + i).gameObject);
            }
        }
        attribute = GameObjectUtil.FindChildComponent<UISprite>(go, "Attribute");
        career = GameObjectUtil.FindChildComponent<UISprite>(go, "Attribute/Class");
        battleMark = GameObjectUtil.FindChild(go, "BattleMark");
        redPoint = GameObjectUtil.FindChild(go, "RedPoint");
        convoy = GameObjectUtil.FindChild(go, "Convoy");
        trainHp = GameObjectUtil.FindChildComponent<UISprite>(go, "TrainHp");

        if (nture.onClick != null)
        {
            // The callback receives this item, so it sees whatever cardVo or cardCfg the latest
            // UpdateItem stored.
            MyEventListener.Get(go).onClick = g => nture.onClick(this);
        }
    }

    /// <summary>
    /// 拥有的卡牌
    /// </summary>
    public void UpdateItem(CardVo vo)
    {
        cardVo = vo;
        // Cleared so that an item reused from an evolution view no longer reports its old target.
        evolution = null;
        cardCfg = vo.cfg;
        ShowCfg(cardCfg);
        if (nameLabel != null)
            nameLabel.text = Language.text(vo.name);
        SetLevel(vo.level);
        SetStar(vo.star);
        GameObjectUtil.SetActive(battleMark, nture.showBattleMark && PureSingleton<UIPresetTeamMgr>.instance.isInBattle(vo.cardId));
        // Any one of the evolution, skill or equip points lights the cell, the same test
        // RedPointManager uses for the card red point.
        GameObjectUtil.SetActive(redPoint, nture.showRedPoint && (PureSingleton<RedPointManager>.instance.GetCardEvolutionPoint(vo.cardId)
            || PureSingleton<RedPointManager>.instance.GetCardSkillPoint(vo.cardId) || PureSingleton<RedPointManager>.instance.GetCardEquipPoint(vo.cardId)));
        GameObjectUtil.SetActive(convoy, nture.showConvoy && vo.isConvoy);
        if (trainHp != null)
        {
            trainHp.gameObject.SetActive(nture.showTrainHp);
            // A dead card shows an empty bar; otherwise trainHp is used directly as the fill
            // fraction.
            trainHp.fillAmount = vo.isTrainDead ? 0 : vo.trainHp;
        }
    }

    /// <summary>
    /// 超进化的目标形态，按当前卡牌等级显示
    /// </summary>
    public void UpdateItem(CardEvolutionCfg cfg, int level)
    {
        // Order matters: the int overload clears evolution, so it is set only afterwards.
        UpdateItem(cfg.cardTarget, level);
        evolution = cfg;
    }

    /// <summary>
    /// 只有配置的卡牌（图鉴、羁绊）
    /// </summary>
    public void UpdateItem(int cardCfgId, int level)
    {
        cardVo = null;
        evolution = null;
        cardCfg = CardCfgHelper.instance.GetCfg(cardCfgId);
        ShowCfg(cardCfg);
        if (nameLabel != null)
            nameLabel.text = cardCfg.name;
        SetLevel(level);
        // Config-only cards show no stars, because SetStar(0) hides every star.
        SetStar(0);
        GameObjectUtil.SetActive(battleMark, false);
        GameObjectUtil.SetActive(redPoint, false);
        GameObjectUtil.SetActive(convoy, false);
        if (trainHp != null)
            trainHp.gameObject.SetActive(false);
        if (nture.checkHave && icon != null)
        {
            // 图鉴里没有拥有的卡牌显示为灰色
            icon.color = PureSingleton<UICardDataMgr>.instance.HaveThisCard(cardCfg) ? Color.white : Color.gray;
        }
    }

    /// <summary>
    /// 已上阵标记
    /// </summary>
    public void SetBattleMark(bool inBattle)
    {
        GameObjectUtil.SetActive(battleMark, nture.showBattleMark && inBattle);
    }

    private void ShowCfg(CardCfg cfg)
    {
        // Every update shows the cell again, so callers may hide unused cells and reuse them
        // later.
        go.SetActive(true);
        if (icon != null)
            icon.mainTexture = AssetMgr.LoadIcon(cfg.icon);
        if (frame != null)
            frame.spriteName = cfg.stageIconBg;
        if (attribute != null)
        {
            attribute.gameObject.SetActive(nture.showAttribute);
            attribute.spriteName = CardUtil.GetElementIcon(cfg.element);
        }
        if (career != null)
            career.spriteName = CardUtil.GetCareerIcon(cfg.career);
    }

    private void SetLevel(int level)
    {
        if (levelLabel != null)
        {
            levelLabel.gameObject.SetActive(nture.showLevel);
            // Text reads e.g. "LV 12"; the label is still filled while it is hidden.
            levelLabel.text = "LV " + level;
        }
    }

    private void SetStar(int star)
    {
        for (int i = 0; i < stars.Count; i++)
        {
            // Stars whose index is below star are shown; e.g. star 3 with five slots lights Star0
            // to Star2.
            stars[i].SetActive(nture.showStar && i < star);
        }
        if (starGrid != null)
            starGrid.repositionNow = true;
    }

    public void Dispose()
    {
        // Unity object check; it drops the texture reference from the widget.
        if (icon)
            icon.mainTexture = null;
    }
}
