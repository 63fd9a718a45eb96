/*
 * Pairs one list row with the view it appears in. Only info or otherInfo is set, depending on the
 * constructor used.
 */
using UnityEngine;

public class UIFriendItemData
{
    public FriendInfo info;

    public OtherInfoVo otherInfo;

    public UIFriendView viewType;

    public UIFriendItemData(FriendInfo friend,UIFriendView viewType)
    {
        this.info = friend;
        this.viewType = viewType;
    }

    public UIFriendItemData(OtherInfoVo other, UIFriendView viewType)
    {
        this.otherInfo = other;
        this.viewType = viewType;
    }
}
