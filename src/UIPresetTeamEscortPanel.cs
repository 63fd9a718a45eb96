/*
 * Builds the escort variant's views with the same library and bottom-team layout as the base panel
 * but its own CardItemNture flags, with clicks still routed through CardItemCall and
 * BattleCardItemCall.
 */
using UnityEngine;


public class UIPresetTeamEscortPanel : UIPresetTeamPanel
    {
        protected override void CreateView()
        {
            libraryListView = new CardLibraryView(transform.Find("CardLibrary/Scroll View").gameObject,
              new CardItemNture(CardItemCall, 1f, true, true, true, true, false, false, false, true));
            buttomView = new UITeamButtomView(transform.Find("PART_Buttom").gameObject,
                new CardItemNture(BattleCardItemCall, 1f, false, false, false, false, false, false, false, false));
        }
    }
