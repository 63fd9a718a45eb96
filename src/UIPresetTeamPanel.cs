/*
 * Base team-building panel with a career-filtered card library above and the chosen team in a
 * bottom view, both backed by UIPresetTeamMgr. Subclasses change which views are built by
 * overriding CreateView, and a paired logic class fills the public delegates that decide what
 * clicks do. Showing the panel resets per-mode temporary lists, locks or unlocks slots and
 * refreshes both views.
 */
using UIFramework;
using battle;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public class UIPresetTeamPanel : UIBasePanel
    {

        public UIEventListener.VoidDelegate OnEmbattleBtn;
        /// <summary>
        /// CardItemCall and BattleCardItemCall invoke these without a null check, so the logic
        /// class must assign them before any card is clicked.
        /// </summary>
        public CardItemClick OnCarditemClick;
        public CardItemClick OnBattleCardItemClick;
        // 职业页按钮组
        protected UIGroup careerGroup;

        // 列表
        protected CardLibraryView libraryListView;

        protected UITeamButtomView buttomView;
        protected UIScrollView scrollView;

        /// <summary>
        /// 对战入场按钮
        /// </summary>
        protected GameObject embattleBtn;

        protected override void InitPanelProperty()
        {
            m_PanelProperty.panelType = UIPanelType.First;
            m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
        }

        protected override void OnBindPanelElements()
        {
            // Views are built first because scrollView below is read from libraryListView.
            CreateView();


            scrollView = libraryListView.go.GetComponent<UIScrollView>();
            System.Collections.Generic.List<GameObject> careerBtns = new System.Collections.Generic.List<GameObject>();
            for (int i = 0; i < 7; i++)
            {
                careerBtns.Add(transform.Find("CardLibrary/CategoryPanel/Btn" + (i + 1)).gameObject);
            }
            careerGroup = new UIGroup(careerBtns, OnCareerGroupChange);
            embattleBtn = transform.Find("PART_Buttom/EmbattleBtn").gameObject;
            embattleBtn.SetActive(false);
            GotoCareerTable(EUICareerType.All);
        }

        protected virtual void CreateView()
        {
            libraryListView = new CardLibraryView(transform.Find("CardLibrary/Scroll View").gameObject,
              new CardItemNture(CardItemCall, 1f, true, true, true, true, false, false, false, false));
            buttomView = new UITeamButtomView(transform.Find("PART_Buttom").gameObject,
                new CardItemNture(BattleCardItemCall, 1f, false, false, false, false, false, false, false, false));
        }

        protected override void AddDelegate()
        {
            MyEventListener.Get(embattleBtn).onClick = OnEmbattleBtn;
        }


        #region 业务
        public void GotoCareerTable(EUICareerType careerType)
        {
            careerGroup.Change((int)careerType);
        }

        #endregion
        protected override void OnShowPanel()
        {

            // Only JJC and RANK_ARENA show the embattle button and free all slots. Every other
            // mode locks slots beyond GetMaxNum and trims the player's battle group to it.
            if (PureSingleton<UIPresetTeamMgr>.instance.battleType == EBattleType.JJC
                  || PureSingleton<UIPresetTeamMgr>.instance.battleType == EBattleType.RANK_ARENA)
            {
                embattleBtn.SetActive(true);
                buttomView.UnLock();
            }
            else
            {
                embattleBtn.SetActive(false);
                buttomView.SetLock();
            }

            if (PureSingleton<UIPresetTeamMgr>.instance.battleType == EBattleType.Training)
            {
                // Training rebuilds its temporary id list from the ids in
                // trainingInfo.onBattleCards each time the panel opens.
                PureSingleton<UITrainingCampDataMgr>.instance.TempCardIdList.Clear();
                PureSingleton<UITrainingCampDataMgr>.instance.TempCardIdList.AddRange(PureSingleton<UITrainingCampDataMgr>.instance.trainingInfo.onBattleCards.Select(a => a.cardId));
            }
            else if (PureSingleton<UIPresetTeamMgr>.instance.battleType == EBattleType.Escort)
            {
                // Escort and CopyActivity instead open with an empty id list.
                PureSingleton<UIEscortDataMgr>.instance.TempCardIdList.Clear();
            }else if(PureSingleton<UIPresetTeamMgr>.instance.battleType == EBattleType.CopyActivity)
            {
                PureSingleton<UICopyActivityDataMgr>.instance.CardIdList.Clear();
            }
            // Runs after the resets so the bottom view and battle marks show the team as just
            // rebuilt.
            UpdateButtomList();
            // The argument is not read, because OnCareerGroupChange uses careerGroup.value, so the
            // library keeps the selected tab.
            OnCareerGroupChange(0);
        }

        public void UpdateButtomList()
        {
            // Refreshes the library's in-team marks, then redraws the bottom team from the
            // manager's cardList for the current mode.
            libraryListView.UpdateBattleMark();
            buttomView.UpdateList(PureSingleton<UIPresetTeamMgr>.instance.cardList);
        }

        protected void CardItemCall(PartCardItem vo)
        {
            OnCarditemClick(vo);
        }

        protected void BattleCardItemCall(PartCardItem vo)
        {
            OnBattleCardItemClick(vo);
        }

        private void OnCareerGroupChange(int index)
        {
            List<CardVo> cardList;
            if (PureSingleton<UIPresetTeamMgr>.instance.battleType == EBattleType.CopyActivity)
            {
                // CopyActivity filters by the manager's fubenCfg, so that must be set for this
                // mode; other modes list every card of the selected career.
                cardList = PureSingleton<UICardDataMgr>.instance.GetListByFuben((EUICareerType)careerGroup.value, PureSingleton<UIPresetTeamMgr>.instance.fubenCfg);
            }
            else
            {
                cardList = PureSingleton<UICardDataMgr>.instance.GetByCareerList((EUICareerType)careerGroup.value);
            }
            libraryListView.UpdateList(cardList, EUICardType.Card);
            // Scrolls back to the top so a newly chosen tab starts at its first card.
            ScrollViewUtil.ResetPositionToTop(scrollView);
        }

        protected override void OnHidePanel()
        {
            base.OnHidePanel();

            if (libraryListView != null)
            {
                libraryListView.Dispose();
            }
            if (buttomView != null)
            {
                buttomView.Dispose();
            }
            Resources.UnloadUnusedAssets();
        }
    }
