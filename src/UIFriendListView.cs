/*
 * Turns friend and player lists into rows of a looping grid built from the UI_Friend/PART_Friend
 * prefab. Each UpdateData overload wraps every entry, together with the tab's view type, in a
 * UIFriendItemData and then replaces the grid's data. A null list gives an empty grid. SetItemHide
 * and SetItemGetPower change a single visible row in place through FindItem, without rebuilding
 * the list.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 好友界面的列表：一行一个玩家，行的按钮随页签变化
/// </summary>
public class UIFriendListView : IDispose
{
    LoopGrid<UIFriendItem> friendGrid;

    public UIFriendListView(GameObject go, UIFramework.UIBasePanel parent)
    {
        friendGrid = new LoopGrid<UIFriendItem>(
            GameObjectUtil.FindChild(go, "Grid"),
            "UI_Friend/PART_Friend",
            go.GetComponent<UIScrollView>());
        friendGrid.parentPanel = parent;
        friendGrid.arrangement = Arrangement.Horizontal;
        friendGrid.SetGridMessage(620, 110, 1);
    }

    /// <summary>
    /// 我的好友
    /// </summary>
    public void UpdateData(List<FriendInfo> friends, UIFriendView viewType)
    {
        List<object> dataList = new List<object>();
        if (friends != null)
        {
            foreach (FriendInfo friend in friends)
            {
                dataList.Add(new UIFriendItemData(friend, viewType));
            }
        }
        friendGrid.ResetData(dataList, true);
    }

    /// <summary>
    /// 推荐、搜索结果、申请；players 为 null 时列表为空
    /// </summary>
    public void UpdateData(List<OtherInfoVo> players, UIFriendView viewType)
    {
        List<object> dataList = new List<object>();
        if (players != null)
        {
            foreach (OtherInfoVo player in players)
            {
                dataList.Add(new UIFriendItemData(player, viewType));
            }
        }
        friendGrid.ResetData(dataList, true);
    }

    /// <summary>
    /// 就地隐藏该玩家的行，其余行不动
    /// </summary>
    public void SetItemHide(long playerId)
    {
        UIFriendItem item = FindItem(playerId);
        if (item != null)
        {
            // Hidden rows are skipped by FindItem, so a later call for the same player does
            // nothing.
            item.go.SetActive(false);
        }
    }

    /// <summary>
    /// 该好友已赠送体力
    /// </summary>
    public void SetItemGetPower(long playerId)
    {
        UIFriendItem item = FindItem(playerId);
        if (item != null)
        {
            item.SetGetPower();
        }
    }

    UIFriendItem FindItem(long playerId)
    {
        // Returns the first active row showing playerId, or null when no row matches.
        return friendGrid.itemList.Find(a => a.go.activeSelf && a.PlayerId == playerId);
    }

    public void Dispose()
    {
        if (friendGrid != null)
        {
            friendGrid.Dispose();
        }
    }
}
