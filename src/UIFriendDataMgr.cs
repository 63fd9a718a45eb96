/*
 * Holds the client's friend data as a singleton registered for disposal: the friend list, pending
 * incoming requests, recommended players and the give and accept counters. UIFriendReception calls
 * the setters and the add and remove methods, and each change posts a MessageCenter event that
 * open views react to. SetFriend must run before AddFriend, RemoveFriend, IsFriend or the strength
 * methods. SetAcceptList must run before AddAccept or RemoveAccept.
 */
using System.Collections.Generic;
using System;


public class UIFriendDataMgr : PureSingleton<UIFriendDataMgr>,IDispose
{
    public int acceptNum;
    public int giveNum;

    private List<OtherInfoVo> acceptFriendList;
    private List<OtherInfoVo> recommendPlayers;

    public List<FriendInfo> friendAllList { get; private set; }

    /// <summary>
    /// 等待接受列表
    /// </summary>
    public List<OtherInfoVo> AcceptFriendList
    {
        get
        {
            if (acceptFriendList == null)
            {
                return null;
            }
            return acceptFriendList;
        }
        private set
        {
            acceptFriendList = value;
        }
    }

    /// <summary>
    /// 推荐玩家
    /// </summary>
    public List<OtherInfoVo> RecommendPlayers
    {
        // A null list starts a recommendation request and returns null. The reply later fills the
        // list through SetRecommendPlayers, which posts Friend_Recommend_Refresh.
        get
        {
            if (recommendPlayers == null)
            {
                UIWaiting.Show();
                UIFriendRequest.RecommendFriend();
                return null;
            }
            return recommendPlayers;
        }
        private set
        {
            recommendPlayers = value;
        }
    }

    public UIFriendDataMgr()
    {
        PureSingleton<DisposeDataMgr>.instance.Add(this);
    }

    public void SetFriend(UIFriendNetVo.FriendListSVo data)    
    {
        // Friend_Open_View is posted only when a list already existed, so the first load stays
        // silent and later reloads announce themselves.
        bool isUpdate = true;

        if(friendAllList == null)
        {
            isUpdate = false;
        }

        //好友列表按照登入时间排序
        if (data.friendList != null)
        data.friendList.Sort((FriendInfo a, FriendInfo b) => {
            // Online friends come first. Within the same online state the later leaveGameTime
            // comes first, e.g. offline friends with 900 and 500 sort as 900, 500.
            if (b.playerInfoVo.isOnline && !a.playerInfoVo.isOnline)
            {
                return 1;
            }
            else  if (a.playerInfoVo.isOnline && !b.playerInfoVo.isOnline)
            {
                return -1;
            }
            
            return b.playerInfoVo.leaveGameTime.CompareTo(a.playerInfoVo.leaveGameTime);
        });

        friendAllList = data.friendList;

        if(friendAllList == null)
        {
            friendAllList = new List<FriendInfo>();
        }
        acceptNum = data.acceptNum;
        giveNum = data.giveNum;

        if(isUpdate)
        {
            MessageCenter.PostMessage(EMessage.Friend_Open_View);
        }
    }

    public void SetAcceptList(List<OtherInfoVo> accList)
    {
        AcceptFriendList = accList;
        if (AcceptFriendList == null)
        {
            AcceptFriendList = new List<OtherInfoVo>();
        }
        MessageCenter.PostMessage(EMessage.Friend_Accept_Refresh);
    }
    public void SetRecommendPlayers(List<OtherInfoVo> recommendPlayers)
    {
        RecommendPlayers = recommendPlayers;

        // This checks the field, not the property, so a null reply does not start another
        // recommendation request through the getter.
        if(this.recommendPlayers == null)
        {
            RecommendPlayers = new List<OtherInfoVo>();
        }
        MessageCenter.PostMessage(EMessage.Friend_Recommend_Refresh);
    }

    public void AddFriend(FriendInfo friend)
    {
        // New friends go to the front without re-sorting.
        friendAllList.Insert(0, friend);
        MessageCenter.PostMessage(EMessage.Friend_List_Refresh);
    }

    public void RemoveFriend(long playerID)
    {
        // For a missing id, Find returns null and Remove(null) changes nothing, but Friend_Remove
        // is still posted.
        friendAllList.Remove(friendAllList.Find((FriendInfo a) => {
            return a.playerInfoVo.playerId == playerID;
        }));
        MessageCenter.PostMessage(EMessage.Friend_Remove, playerID);
    }

    public bool IsFriend(long playerID)
    {
        return friendAllList.Find((FriendInfo a) =>{
                                      return a.playerInfoVo.playerId == playerID;
                                  }) != null;
    }

    public void AddAccept(OtherInfoVo other)
    {
        AcceptFriendList.Add(other);
        MessageCenter.PostMessage(EMessage.Friend_Accept_Refresh);
    }

    public void RemoveAccept(long playerID)
    {
        AcceptFriendList.Remove(AcceptFriendList.Find((OtherInfoVo a) => {
            return a.playerId == playerID;
        }));
        MessageCenter.PostMessage(EMessage.Friend_Accept_Remove, playerID);
    }

    public void RemoveRecommendPlayer(long playerID)
    {
        // Testing the field first keeps the property getter from starting a request. A match posts
        // Friend_Add_SendSuccess; a miss posts nothing.
        if(recommendPlayers==null){return;}
        OtherInfoVo removePlayer = RecommendPlayers.Find((OtherInfoVo a) => {
            return a.playerId == playerID;
        });
        if (removePlayer != null)
        {
            RecommendPlayers.Remove(removePlayer);
            MessageCenter.PostMessage(EMessage.Friend_Add_SendSuccess, playerID);
        }
    }

    //设置领取体力状态
    public void SetGetStrengStatus(List<long> ids)
    {
        for (int i = 0; i < ids.Count; i++)
        {
            // Posts one Friend_Give_Streng message per id.
            SetGetStrengStatus(ids[i]);
        }
    }

    public void SetGetStrengStatus(long id)
    {
        // The id must belong to a current friend, because the result of Find is dereferenced
        // directly.
        friendAllList.Find((FriendInfo a) => {
            return a.playerInfoVo.playerId == id;
        }).isAcceptStrength = true;
        MessageCenter.PostMessage(EMessage.Friend_Give_Streng, id);
    }

    public void Dispose()
    {
        // After this, reading RecommendPlayers starts a new request, and the friend-list and
        // accept methods need fresh data first.
        AcceptFriendList = null;
        friendAllList = null;
        RecommendPlayers = null;
    }
}
