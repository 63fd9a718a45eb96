/*
 * Shows one skill of a card. The skill config's upgrade type chooses between a level section
 * (level and gold cost) and an advance section (item icon and count). The buttons send level-up or
 * advance requests for the card's skill type. With no skill points, level-up instead offers to buy
 * points with diamonds. Holding shows skill tips. UpdateItem compares the new skill with the
 * previous one for the same card and plays an effect on an upgrade or evolve.
 */
using battle;
using UIFramework;
using UnityEngine;

public class UICardSkillItem : IDispose
{
    private CardVo card;

    private UILabel SkillName;
    private UITexture Icon;
    private GameObject FX_JN_shengji;
    private bool WantFX;

    public GameObject go
    {
        get; private set;
    }

    private GameObject SkillLevel;

    private UILabel lvLabel;
    private UILabel LvUpGold;

    private GameObject SkillAdvanced;

    private UITexture ItemIcon;
    private UILabel CostNum;

    public HSkillInfo skillVo { get; private set; }

    public UICardSkillItem(GameObject mGo,int index)
    {
        go = mGo;

        SkillName = go.transform.Find("SkillName").GetComponent<UILabel>();
        Icon = go.transform.Find("Bubbleshow/Icon").GetComponent<UITexture>();
        
        SkillLevel = go.transform.Find("SkillLevel").gameObject;

        lvLabel = go.transform.Find("SkillLevel/LV").GetComponent<UILabel>();
        LvUpGold = go.transform.Find("SkillLevel/Cost/CostGold/Label").GetComponent<UILabel>();

        var levelBtn = GameObjectUtil.FindChild(go, "SkillLevel/BtnAddLv");
        levelBtn.name = "Guide_CardInfo_SkillUpLv" + index;
        MyEventListener.Get(levelBtn).onClick = g =>
        {
            // Only a positive skill point count sends the request. Otherwise a dialog offers
            // points at WorldRule.card_buy_skill_point diamonds; confirming checks the balance and
            // only buys points, without leveling.
            if (PlayerData.playerVo.skillPoint > 0)
                UICardRequest.SkillLevelUp(card.cardId, (int)card.GetSkillType(skillVo));
            else
                UIDialog.ShowTwoBtn(Language.text("ui_card_skillPointNotEnough", WorldRule.card_buy_skill_point),()=>
                {
                    if(UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds,WorldRule.card_buy_skill_point))
                        UICardRequest.BuySkillPoint();
                }, null);
        };

        SkillAdvanced = go.transform.Find("SkillAdvanced").gameObject;
        ItemIcon = go.transform.Find("SkillAdvanced/Cost/ItemIcon").GetComponent<UITexture>();
        CostNum = go.transform.Find("SkillAdvanced/Cost/CostNum").GetComponent<UILabel>();

        var advancedBtn = go.transform.Find("SkillAdvanced/BtnAdvanced").gameObject;
        advancedBtn.name = "Guide_CardInfo_SkillAdvanced" + index;
        MyEventListener.Get(advancedBtn).onClick = g =>
        {
            UICardRequest.SkillAdvanced(card.cardId, (int)card.GetSkillType(skillVo));
        };

        MyEventListener.Get(go).AddDelayPress((g, isPress) =>
        {
            // The tip is built on every press and release from skillVo as it is at that moment,
            // placed with an offset of -150, -50.
            SkillTipsVo skillTipsVo = new SkillTipsVo(skillVo, g.transform.UIPosition(), new Vector2(-150, -50));
            if (isPress)
            {
                MessageCenter.PostMessage(EMessage.Open_View, EPanelID.SkillTips, new PanelData(skillTipsVo));
            }
            else
            {
                MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.SkillTips);
            }
        },300);
    }

    public void UpdateItem(HSkillInfo mSkillVo, CardVo card)
    {
        WantFX = false;
        // The check reads the old skillVo before it is replaced and runs only for the same card.
        // For example, Upgrade skill id 5 at level 2 becoming id 5 at level 3 plays the effect;
        // for Evolve, the new id must equal the old config's evolve target.
        if (this.card != null&&this.card.cardId==card.cardId)
        {
            if (skillVo.cfgSkill.upgradeType == ESkillUpgradeType.Upgrade)
            {
                WantFX = skillVo.id==mSkillVo.id && mSkillVo.level > skillVo.level;
            }
            else if (skillVo.cfgSkill.upgradeType == ESkillUpgradeType.Evolve)
            {
                WantFX = skillVo.cfgSkill.evolve==mSkillVo.id;
            }
        }

        this.card = card;
        this.skillVo = mSkillVo;

        // skillVo now holds mSkillVo, so from here both names refer to the same skill.
        SkillName.text = skillVo.cfgSkill.name;
        Icon.mainTexture = AssetMgr.LoadIcon(mSkillVo.cfgSkill.icon);
        SkillLevel.SetActive(mSkillVo.cfgSkill.upgradeType == ESkillUpgradeType.Upgrade);

        SkillAdvanced.SetActive(mSkillVo.cfgSkill.upgradeType == ESkillUpgradeType.Evolve);

        if (mSkillVo.cfgSkill.upgradeType == ESkillUpgradeType.Upgrade)
        {
            lvLabel.text = "LV:" + skillVo.level;
            LvUpGold.text = skillVo.UpSkillNeedMoney.ToString();
        }
        else if (mSkillVo.cfgSkill.upgradeType == ESkillUpgradeType.Evolve)
        {
            ItemIcon.mainTexture = AssetMgr.LoadIcon(BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetTextureName(skillVo.cfgSkill.evolveConsume.item));
            CostNum.text = skillVo.cfgSkill.evolveConsume.num.ToString();
        }


        if (WantFX)
        {
            CreateFX();
        }
    }

    private void CreateFX()
    {
        // The effect object is loaded once and cached. Each upgrade passes it again to AddChild
        // under the icon.
        if (FX_JN_shengji == null)
        {
            FX_JN_shengji = AssetMgr.LoadFx("FX_JN_shengji");
        }
        GameObjectUtil.AddChild(Icon.gameObject, FX_JN_shengji);
    }

    public void Dispose()
    {
        // Clears both textures and drops the cached effect reference; the Unity object checks skip
        // destroyed components.
        if (Icon)
        {
            Icon.mainTexture = null;
        }
        if (FX_JN_shengji)
        {
            FX_JN_shengji = null;
        }
        if (ItemIcon)
            ItemIcon.mainTexture = null;
    }
}
