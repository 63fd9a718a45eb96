/*
 * Drives the central card display: element icon, fighting value, level and experience bar, career,
 * name, rank, star row and 3D model. UpdateExp restarts a coroutine on the owning panel that
 * raises CurExp a little each frame. The CurExp setter rolls over into the next level and plays a
 * level-up effect whenever the value passes the current level's requirement. Setting OnEnter
 * before an update skips the animation and jumps straight to the card's level and experience.
 */
using System.Collections;
using UnityEngine;

public class UICardCenterView : UICardBaseView
{
    private UISprite elementSprite;
    private UILabel fightingBitmap;
    private UILabel levelLabel;
    private UILabel expLabel;
    private UISprite expBar;
    private UISprite careerIcon;
    private UILabel cardName;
    private UISprite cardRank;
    internal UIGrid starGrid;
    private UITexture modelTexture;
    internal UIModel model;
    private GameObject FX__JS_shengji;
    private IEnumerator myExpEnumerator;

    private float curExp;

    /// <summary>
    /// While below the card's real level, a value above the current requirement moves up one level
    /// and reassigns the remainder, which can cascade. Example: level 3 needs 100 and the value is
    /// 130, with the card at level 5; the result is level 4 with 30 and one effect. At the card's
    /// own level the value is stored as is.
    /// </summary>
    private float CurExp
    {
        get { return curExp; }
        set
        {
            CardExpCfg levelCfg = CardExpCfgHelper.instance.GetCfg(CurLevel);
            if (value > levelCfg.exp && CurLevel < cardVo.level)
            {
                CurLevel++;
                CurExp = value - levelCfg.exp;
                CreateFX();
            }
            else
            {
                curExp = value;
                expLabel.text = TextUtil.GetProgressText((int) value, levelCfg.exp);
                expBar.fillAmount = value / levelCfg.exp;
            }
        }
    }

    private void CreateFX()
    {
        // The effect is loaded and configured once, then re-parented under the model texture on
        // every level-up.
        if (FX__JS_shengji == null)
        {
            FX__JS_shengji = AssetMgr.LoadFx("FX__JS_shengji");
            EffectControl control = FX__JS_shengji.GetComponent<EffectControl>();
            control.m_target = modelTexture;
            control.m_depth = 1;
        }
        GameObjectUtil.AddChild(modelTexture.gameObject, FX__JS_shengji);
    }

    public bool OnEnter;
    private int curLevel;

    private int CurLevel
    {
        get { return curLevel; }
        set
        {
            curLevel = value;
            levelLabel.text = "LV " + value;
        }
    }

    public UICardCenterView(UICardPanel mCardPanel, GameObject mGo) : base(mCardPanel, mGo)
    {
    }

    protected override void OnBindPanelElements()
    {
        elementSprite = go.transform.Find("LevelAndFighting/Image").GetComponent<UISprite>();
        fightingBitmap = go.transform.Find("LevelAndFighting/LevelAndFight/Fight/BitmapFont").GetComponent<UILabel>();
        levelLabel = go.transform.Find("LevelAndFighting/LevelAndFight/Level/Label").GetComponent<UILabel>();
        expLabel = go.transform.Find("LevelAndFighting/Exp/Expadd").GetComponent<UILabel>();
        expBar = go.transform.Find("LevelAndFighting/Exp/ExpEmptyBar/ExpFullBar").GetComponent<UISprite>();
        careerIcon = go.transform.Find("StarsAndName/QualityAndName/Quality").GetComponent<UISprite>();
        cardName = go.transform.Find("StarsAndName/QualityAndName/Name").GetComponent<UILabel>();
        cardRank = go.transform.Find("StarsAndName/QualityAndName/Rank").GetComponent<UISprite>();
        starGrid = go.transform.Find("StarsAndName/Stars").GetComponent<UIGrid>();
        modelTexture = GameObjectUtil.FindChildComponent<UITexture>(go, "model");
    }

    protected override void UpdateData(bool wantReset)
    {
        elementSprite.spriteName = CardUtil.GetElementIcon(cardVo.element);
        fightingBitmap.text = cardVo.fighting.ToString();

        if (OnEnter)
        {
            OnEnter = false;
            CurLevel = cardVo.level;
            CurExp = cardVo.exp;
        }
        else
        {
            UpdateExp();
        }

        careerIcon.spriteName = CardUtil.GetCareerIcon(cardVo.career);
        cardName.text = Language.text(cardVo.name);
        cardRank.spriteName = cardVo.cfg.stageIcon;
        cardRank.MakePixelPerfect();

        SetStar();
        SetModel();
    }

    private void SetModel()
    {
        if (model == null)
        {
            // The model is built once and its texture is assigned here; later cards reuse it
            // through UpdateModel.
            model = new UIModel(cardVo.cfg,true);
            modelTexture.mainTexture = model.modelTexture;
        }
        else
        {
            model.UpdateModel(cardVo.cfg);
        }
    }

    private void SetStar()
    {
        // Spacing narrows as more stars show: 4 or fewer use 38, 5 uses 24, 6 uses 22 and more use
        // 20. The loop toggles Star1 to Star7, so 3 stars shows Star1 to Star3.
        starGrid.cellWidth = GetStarSpace(cardVo.star);
        for (int i = 0; i < 7; i++)
        {
            starGrid.transform.Find("Star" + (i + 1)).gameObject.SetActive(i < cardVo.star);
        }
        starGrid.repositionNow = true;
    }

    private int GetStarSpace(int star)
    {
        if (star <= 4)
            return 38;
        if (star == 5)
            return 24;
        if (star == 6)
            return 22;
        return 20;
    }

    public void UpdateExp()
    {
        // Unity cannot start a coroutine on an inactive object, so nothing runs while the panel is
        // hidden. A running animation is stopped first, so two never advance the same values.
        if (cardPanel != null && cardPanel.gameObject.activeSelf)
        {
            if (myExpEnumerator != null)
            {
                this.cardPanel.StopCoroutine(myExpEnumerator);
            }
            myExpEnumerator = _UpdateExp();
            cardPanel.StartCoroutine(myExpEnumerator);
        }
    }

    private IEnumerator _UpdateExp()
    {
        int stepLevel = 0;
        float curNeed, speed = 0;

        while (CurLevel < cardVo.level || (CurExp < cardVo.exp && CurLevel == cardVo.level))
        {
            // The step is recomputed whenever CurLevel changes, splitting each segment into 30
            // per-frame increments. Example: at the final level, at 40 of a target 100, the speed
            // is 2, so the bar reaches 100 after 30 frames.
            if (stepLevel != CurLevel)
            {
                CardExpCfg levelCfg = CardExpCfgHelper.instance.GetCfg(CurLevel);
                stepLevel = CurLevel;
                if (CurLevel < cardVo.level)
                {
                    curNeed = levelCfg.exp - CurExp;
                }
                else
                {
                    curNeed = cardVo.exp - CurExp;
                }
                speed = curNeed / 30f;
            }

            CurExp += speed;

            yield return null;
        }

        // Float steps can overshoot the target, so the value is clamped back to the card's
        // experience.
        if(CurExp > cardVo.exp)
            CurExp = cardVo.exp;
    }
}
