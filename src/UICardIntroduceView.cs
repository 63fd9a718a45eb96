/*
 * Fills the card introduce view from cardVo.cfg: half-body and QiYue textures, name, and a
 * scrollable description that is reset to the top. It also fills a row of Jiban card slots from
 * cfg.Fetters, hiding unused slots. The close button hides the view.
 */
using System.Collections.Generic;
using UnityEngine;

public class UICardIntroduceView : UICardBaseView {
	UITexture halfBodyTexture;
    UITexture qiYueTexture;
    UILabel CardName;
	UIScrollView DescView;
    UILabel Desc;
    List<PartCardItem> FriendCard = new List<PartCardItem>();
    UIGrid Grid;



    public UICardIntroduceView(UICardPanel mCardPanel, GameObject mGo) : base(mCardPanel, mGo)
	{
	}

    protected override void OnBindPanelElements()
    {
        halfBodyTexture = GameObjectUtil.FindChildComponent<UITexture>(go, "BigTexturePanel/Image2");
        qiYueTexture = GameObjectUtil.FindChildComponent<UITexture>(go, "BigTexturePanel/Image3");
        CardName = GameObjectUtil.FindChildComponent<UILabel>(go, "introducebk/Title/CardName");
        DescView = GameObjectUtil.FindChildComponent<UIScrollView>(go, "introducebk/Panel");
        Desc = GameObjectUtil.FindChildComponent<UILabel>(go, "introducebk/Panel/Label");
        Transform trans = GameObjectUtil.FindChildTrans(go, "introducebk/Jiban/Grid");
        Grid = trans.GetComponent<UIGrid>();
        // The slot count is fixed by the children of the Jiban grid, which must be named
        // PART_Card0 up to childCount-1.
        for (int i = 0, cnt = trans.childCount; i < cnt; ++i)
        {
            FriendCard.Add(new PartCardItem(GameObjectUtil.FindChildGO(trans, "PART_Card" + i)));
        }

        MyEventListener.Get(GameObjectUtil.FindChild(go, "Closebtn")).onClick = (g) =>
        {
            HideView();
        };
    }

    protected override void UpdateData(bool wantReset)
    {
        halfBodyTexture.mainTexture = AssetMgr.LoadIcon(cardVo.cfg.halfBody);
        qiYueTexture.mainTexture = AssetMgr.LoadIcon(cardVo.cfg.QiYueIcon);
        CardName.text = cardVo.cfg.name;
        Desc.text = cardVo.cfg.description;
        // The collider is resized to the new text before the scroll view is reset, so the reset
        // uses the new content size.
        Desc.ResizeCollider();
        ScrollViewUtil.ResetPositionToTop(DescView);

        int count = cardVo.cfg.Fetters.Count;
        // Fetters must not outnumber the slots; with 5 slots and 3 fetters, slots 0-2 are shown
        // and 3-4 are hidden.
        for (int i = 0; i < count; ++i)
        {
            FriendCard[i].go.SetActive(true);
            // Each linked card is shown at level 1.
            FriendCard[i].UpdateItem(cardVo.cfg.Fetters[i], 1);
        }
        // count now holds the slot count, and the slots past Fetters are hidden.
        count = FriendCard.Count;
        for (int i = cardVo.cfg.Fetters.Count; i < count; ++i)
        {
            FriendCard[i].go.SetActive(false);
        }
        Grid.repositionNow = true;
	}
}
