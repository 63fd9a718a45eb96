/*
 * Camp variant of the preset team panel: it builds its own library and bottom-team views with
 * different CardItemNture flags and hides the embattle button after base binding.
 */
using UnityEngine;


public class UIPresetTeamCampPanel : UIPresetTeamPanel
    {
        protected override void OnBindPanelElements()
        {
            base.OnBindPanelElements();
            // OnShowPanel can still show it again for JJC or RANK_ARENA.
            embattleBtn.SetActive(false);
        }

        protected override void CreateView()
        {
            libraryListView = new CardLibraryView(transform.Find("CardLibrary/Scroll View").gameObject,
               new CardItemNture(CardItemCall, 1f, true, false, true, true, true, false, false, false));
            buttomView = new UITeamButtomView(transform.Find("PART_Buttom").gameObject,
                new CardItemNture(BattleCardItemCall, 1f, false, false, false, false, true, false, false, false));
        }
        }
