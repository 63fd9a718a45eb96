/*
 * Fills one pokedex skill row from a skill config id and shows a skill tip while the row is held.
 * The constructor caches the name label, icon texture and description label. UpdateItem fills them
 * from the config and hooks up the press handler, and HideItem just deactivates the row.
 */
using battle;
using UIFramework;
using UnityEngine;


    public class UIPokedexSkillItem
    {
        internal GameObject go;
        UILabel SkillName;
        UITexture SkillIcon;
        UILabel SkillIntroduction;
        internal SkillCfg curCfg;

        public UIPokedexSkillItem(GameObject go)
        {
            this.go = go;
            SkillName = GameObjectUtil.FindChildComponent<UILabel>(go, "SkillName");
            SkillIcon = GameObjectUtil.FindChildComponent<UITexture>(go, "Bubbleshow/Icon");
            SkillIntroduction = GameObjectUtil.FindChildComponent<UILabel>(go, "IntroductionLabel");
        }

        public void UpdateItem(int skillID)
        {
            go.SetActive(true);
            curCfg = BaseCfgHelper<SkillCfgHelper, SkillCfg>.instance.GetCfg(skillID);
            // An unknown id stops here with the row already active and its earlier texts and
            // handler left as they were.
            if (curCfg == null) return;
            SkillName.text = curCfg.name;
            SkillIcon.mainTexture = AssetMgr.LoadIcon(curCfg.icon);
            SkillIntroduction.text = curCfg.description;
            MyEventListener.Get(go).AddDelayPress((g, isPress) =>
            {
                // curCfg is read when the press fires, not when the handler is added, so the tip
                // follows the config from the row's latest UpdateItem.
                HSkillInfo skillInfo = new HSkillInfo(curCfg.id, 1);
                SkillTipsVo tipsVo = new SkillTipsVo(skillInfo, g.transform.UIPosition(), new Vector2(-150, -50));
                if (isPress)
                {
                    MessageCenter.PostMessage(EMessage.Open_View, EPanelID.SkillTips, new PanelData(tipsVo));
                }
                else
                {
                    MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.SkillTips);
                }
            }, 300);
        }

        public void HideItem()
        {
            go.SetActive(false);
        }
    }
