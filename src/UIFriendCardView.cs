/*
 * Drives a fixed set of card slots found under Panel/Grid. UpdateData shows the view, fills one
 * slot per card in order, hides the rest and asks the grid to lay out again. OnShow keeps its flag
 * and the object's active state in step.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class UIFriendCardView:IDispose
{

    GameObject go;

    List<PartCardItem> cardList = new List<PartCardItem>();

    UIGrid grid;

    bool onShow;
    public UIFriendCardView(GameObject go)
    {
        this.go = go; 
        Transform grid=go.transform.Find("Panel/Grid");
        this.grid = grid.GetComponent<UIGrid>();
        // Children must be named PART_Card0 upward with no gaps, because one slot is made per
        // child.
        for (int i = 0; i < grid.childCount; i++)
        {
            cardList.Add(new PartCardItem(grid.Find("PART_Card" + i).gameObject));
        }
    }

    internal bool OnShow
    {
        get
        {
            return onShow;
        }
        set
        {
            onShow = value;
            go.SetActive(value);
        }
    }

    public void UpdateData(List<CardVo> cards)
    {
        ShowView();
        for (int i = 0; i < cardList.Count; i++)
        {
            cardList[i].go.SetActive(i<cards.Count);
            if(i<cards.Count)
            {
                cardList[i].UpdateItem(cards[i]);
            }
        }
        grid.repositionNow = true;
    }

    public void ShowView()
    {
        OnShow = true;
    }

    public void HideView()
    {
        OnShow = false;
    }

    public void Dispose()
    {
        if(cardList!=null)   cardList.ForEach(delegate(PartCardItem item) {
            item.Dispose();
        });
    }
}
