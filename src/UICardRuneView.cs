/*
 * Renders the rune tab as one group per child of Scroll View/jingneng, named CardJingneng0 onward,
 * and fills every group on each update.
 */
using System.Collections.Generic;
using UnityEngine;

public class UICardRuneView : UICardBaseView
{
    private List<UICardRuneGroupItem> allGroup=new List<UICardRuneGroupItem>();

    public UICardRuneView(UICardPanel parent, GameObject go) : base(parent, go)
    {
    }

    protected override void OnBindPanelElements()
    {
        var trans = GameObjectUtil.FindChildTrans(go, "Scroll View/jingneng");
        for (int i = 0; i < trans.childCount; i++)
        {
            allGroup.Add(new UICardRuneGroupItem(GameObjectUtil.FindChildGO(trans, "CardJingneng" + i)));
        }
        
    }

    protected override void UpdateData(bool wantReset)
    {
        for (int i = 0; i < allGroup.Count; i++)
        {
            // Areas are one-based while the group index and rune type are zero-based, so group 0
            // gets the crystals with area 1 and type (RuneType)0.
            allGroup[i].UpdateGroup(cardVo.crystalVos.FindAll(a => a.area == i + 1), (RuneType)i, cardVo.cardId);
        }
    }
}
