/*
 * Shows one card piece in a grid cell: an icon texture, a stage background sprite, element and
 * career sprites, and stars lit up to the card's star count. OnBindItemElements looks up the
 * elements once and wires input. UpdateItem or UpdateData(CardVo) stores the card, and
 * UpdateData() redraws it, blanking every element for null. A delayed press opens the item details
 * popup for CurCard, and releasing hides it. The summon button opens the decompose panel with the
 * stored card.
 */
using System;
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

public class UICardPieceItem : GridPartItem,IDispose
{
	private UISprite Icon;
    private UITexture Image;
    private UIGrid Stars;
    private UISprite Attribute;
    private UISprite Class;

    private GameObject SummonBtn;

    internal CardCfg CurCard;

    private CardVo data;
    
    private List<GameObject> StarList = new List<GameObject>();

	public UICardPieceItem(){}

	public UICardPieceItem(GameObject go)
	{
		OnBindItemElements(go, null);
	}

	public override void OnBindItemElements(GameObject go, UIFramework.UIBasePanel parent, params object[] initArgs)
	{
        base.OnBindItemElements(go, parent);
        widget = GameObjectUtil.FindChildComponent<UIWidget>(go, "Background");
        Icon = go.transform.Find("Icon").GetComponent<UISprite>();
        Image = go.transform.Find("Icon/Image").GetComponent<UITexture>();
        var stars = go.transform.Find("Stars");
        Stars = stars.GetComponent<UIGrid>();
        // One star is collected per child of Stars, by the names Star0 to StarN-1, so those
        // children must carry exactly these names.
        for (int i = 0; i < stars.childCount; i++)
        {
            StarList.Add(stars.Find("Star" + i).gameObject);
        }
		Attribute = go.transform.Find("Attribute").GetComponent<UISprite>();
        Class = go.transform.Find("Attribute/Class").GetComponent<UISprite>();
        SummonBtn = GameObjectUtil.FindChild(go, "SummonBtn");
        SummonBtn.SetActive(true);

        // CurCard is set only for non-null data, so on a cell emptied after showing a card the
        // popup still uses the last shown config. The 300 is passed to AddDelayPress as given.
        MyEventListener.Get(go).AddDelayPress((g, isPress) =>
        {
            if (isPress)
            {
                MessageCenter.PostMessage(EMessage.Open_View, EPanelID.ItemDetails, new PanelData(new UIBagItemDetailsData(CurCard, go.transform.UIPosition(), Vector2.zero)));
            }
            else
            {
                MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.ItemDetails);
            }
        },300);
	    MyEventListener.Get(SummonBtn).onClick =
	        g => MessageCenter.PostMessage(EMessage.Open_View, EPanelID.CardDecompose, new PanelData(data));
	}

	public override void UpdateItem(object itemData)
	{
        CardItemData item = itemData as CardItemData;
        // Any input that is not a CardItemData is drawn as an empty cell.
        data = item != null ? item.cardVo : null;
        UpdateData();
	}

	public void UpdateData(CardVo card)
	{
        data = card;
	    UpdateData();
	}

    public void UpdateData()
    {
        // The names carry the cell index, so index 4 gives Guide_Card_PieceItem4 and
        // Guide_Card_PieceItemBtn4. These are set on every redraw, including empty ones.
        go.name = "Guide_Card_PieceItem"+ index;
        SummonBtn.name ="Guide_Card_PieceItemBtn" + index;
        if (data == null)
        {
            Image.mainTexture = null;
            for (int i = 0; i < StarList.Count; i++)
            {
                StarList[i].SetActive(false);
            }
            Attribute.spriteName = string.Empty;
            Class.spriteName = string.Empty;
            Icon.spriteName = string.Empty;

        }
        else
        {
            CurCard = data.cfg;
            Image.mainTexture = AssetMgr.LoadIcon(CurCard.icon);
            for (int i = 0; i < StarList.Count; i++)
            {
                // Star i is shown when i is below the card's star count: a card with 3 stars
                // lights Star0 to Star2. The grid is then re-laid out so the shown stars line up.
                StarList[i].SetActive(i < data.star);
            }
            Stars.repositionNow = true;
            Attribute.spriteName = CardUtil.GetElementIcon(CurCard.element);
            Class.spriteName = CardUtil.GetCareerIcon(CurCard.career);
            Icon.spriteName = CurCard.stageIconBg;
        }
    }

    public void Dispose()
    {
        // Drops the texture reference; the check uses Unity's object test, so a destroyed
        // UITexture is skipped.
        if (Image)
        {
            Image.mainTexture = null;
        }
    }
}
