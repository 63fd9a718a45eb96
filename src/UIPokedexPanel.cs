/*
 * Shows a browsable card catalogue split into seven career tabs. InitUIPanel builds the card list
 * and a button group. The group's change callback loads that career's cards from UIPokedexDataMgr
 * into the list. Showing the panel selects the All tab, and clicking a card opens the PokedexInfo
 * view with that card's config. Hiding the panel disposes the list and then unloads unused assets.
 */
using System.Collections.Generic;
using UIFramework;


    public class UIPokedexPanel : UIBasePanel
    {
        // 职业页按钮组
        private UIGroup careerGroup;

        // 列表
        private CardLibraryView libraryListView;


        public UIPokedexPanel()
        {

        }

        protected override void InitPanelProperty()
        {
            m_PanelProperty.panelType = UIPanelType.First;
            m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
        }

        protected override void InitUIPanel()
        {
            libraryListView = new CardLibraryView(transform.Find("Scroll View").gameObject,
              new CardItemNture(OnCardItemClick, 1f, true, true, true, false, false, false, true, false));

            System.Collections.Generic.List<UnityEngine.GameObject> list = new System.Collections.Generic.List<UnityEngine.GameObject>();
            for (int i = 0; i < 7; i++)
            {
                // Buttons are named Btn1 to Btn7, so list position i holds Btn(i+1) and group
                // index 0 selects Btn1.
                list.Add(transform.Find("CategoryPanel/Btn" + (i + 1)).gameObject);
            }
            careerGroup = new UIGroup(list, OnCareerGroupChange);
        }

        #region 业务
        public void GotoCareerTable(EUICareerType careerType)
        {
            // The enum value is passed as the group index, and OnCareerGroupChange casts the index
            // back, so each EUICareerType value must equal its button's position.
            careerGroup.Change((int)careerType);
        }

        #endregion

        #region Call
        private void OnCardItemClick(PartCardItem vo)
        {
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.PokedexInfo, new PanelData(vo.cardCfg));
        }
        #endregion



        /// <summary>
        /// 职业页组
        /// </summary>
        private void OnCareerGroupChange(int index)
        {
            // For example, pressing Btn3 gives index 2, which is read as (EUICareerType)2 when
            // asking the data manager for that career's cards.
            System.Collections.Generic.List<CardCfg> cardListByType = PureSingleton<UIPokedexDataMgr>.instance.GetPokedexCfg((EUICareerType)index);
            libraryListView.UpdateList(cardListByType);
        }


        protected override void OnShowPanel()
        {
            GotoCareerTable(EUICareerType.All);
        }

        protected override void OnHidePanel()
        {
            if (libraryListView != null)
            {
                libraryListView.Dispose();
            }
            base.OnHidePanel();
            UnityEngine.Resources.UnloadUnusedAssets();

        }
    }
