/*
 * Wraps each child of Grid in a door item once at bind time, then refreshes every item on each
 * show.
 */
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

public class UICopyActivityDoorPanel : UIBasePanel
{

    List<UICopyActivityDoorItem> itemList = new List<UICopyActivityDoorItem>();


    protected override void InitPanelProperty()
    {

        m_PanelProperty.bgMode = UIPanelBgMode.TransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.First;
    }


    protected override void OnBindPanelElements()
    {
        Transform grid = transform.Find("Grid");
        for (int i = 0; i < grid.childCount; i++)
        {
            // The child count sets the loop, but lookup is by name, so children must be named
            // Copy0, Copy1 and so on.
            itemList.Add(new UICopyActivityDoorItem(GameObjectUtil.FindChildGO(grid, "Copy" + i)));
        }
    }
    

    protected override void OnShowPanel()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            // Item i gets FubenType cast from i+1, so the first item gets value 1.
            itemList[i].UpdateItem((FubenType)(i+1));
        }
    }
    
   
}
