/*
 * Lays out a pooled list of skill rows for the base view's current card config. Rows are created
 * on demand from a prefab that is loaded once and kept, and rows are never destroyed. Each
 * UpdateView reuses existing rows, hides surplus ones, then asks the grid to re-lay out.
 */
using System.Collections.Generic;


    public class UIPokedexSkillView : UIPokedexBaseView
    {
        public UIGrid grid;
        UnityEngine.GameObject partSkillPrefab;
        public List<UIPokedexSkillItem> itemList = new List<UIPokedexSkillItem>();

        public UIPokedexSkillView(UnityEngine.GameObject go) : base(go)
        {

        }

        public override void OnBindElements()
        {
            grid = GameObjectUtil.FindChildComponent<UIGrid>(go, "Panel/Grid");
        }

        public override void UpdateView()
        {
            if (itemList.Count < curCfg.skillList.Count)
            {
                // Grows the pool only, so with 3 rows and 5 skills two rows are added.
                for (int i = itemList.Count; i < curCfg.skillList.Count; i++)
                {
                    CreateSkillItem();
                }
            }
            for (int i = 0; i < itemList.Count; i++)
            {
                if (i < curCfg.skillList.Count)
                {
                    itemList[i].go.SetActive(true);
                    itemList[i].UpdateItem(curCfg.skillList[i]);
                }
                else
                {
                    // With 5 rows and 2 skills, rows 2 to 4 are hidden but kept for a later card
                    // with more skills.
                    itemList[i].go.SetActive(false);
                }
            }
            grid.repositionNow = true;
        }

        private void CreateSkillItem()
        {
            if (partSkillPrefab == null)
            {
                partSkillPrefab = AssetMgr.LoadUIPrefab("UI_Pokedex/PART_PokedexSkill");
            }
            UnityEngine.GameObject item = GameObjectUtil.AddChild(grid.gameObject, partSkillPrefab);
            itemList.Add(new UIPokedexSkillItem(item));
        }
    }
