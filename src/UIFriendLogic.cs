/*
 * Connects the friend panel to network replies and user actions. AddObserver subscribes handlers
 * to the MessageCenter events that UIFriendDataMgr and UIFriendReception post, and RemoveObserver
 * undoes each one. The handlers refresh the matching rows or counters on the panel. The refresh,
 * search and send-all buttons only send requests through UIFriendRequest; their results return
 * later as those events.
 */
using UnityEngine;

public class UIFriendLogic : UIBaseLogic<UIFriendPanel>
{
    protected override void InitPanel()
    {
        panel.AddObserver = delegate {
            MessageCenter.AddMessage(EMessage.Friend_Accept_Refresh,new Handler(OnAcceptRefresh));
            MessageCenter.AddMessage(EMessage.Friend_Recommend_Refresh,new Handler(OnRecommendRefresh));
            MessageCenter.AddMessage<OtherInfoVo>(EMessage.Friend_SearchPlayer,new Handler<OtherInfoVo>(OnSearchPlayer));
            MessageCenter.AddMessage<long>(EMessage.Friend_Accept_Remove,new Handler<long>(OnReplySuccess));
            MessageCenter.AddMessage<long>(EMessage.Friend_Add_SendSuccess,new Handler<long>(OnAddSendSuccess));
            MessageCenter.AddMessage(EMessage.Friend_List_Refresh,new Handler(OnFriendListRefresh));
            MessageCenter.AddMessage<long>(EMessage.Friend_Give_Streng,new Handler<long>(OnGiveStreng));
            
            MessageCenter.AddMessage<long>(EMessage.Friend_Remove,new Handler<long>(OnRemove));
        };
        panel.RemoveObserver = delegate {
            // Each removal builds a new Handler over the same method of this instance. Delegates
            // with the same target and method compare equal, which lets it match the one added.
            MessageCenter.RemoveMessage(EMessage.Friend_Accept_Refresh,new Handler(OnAcceptRefresh));
            MessageCenter.RemoveMessage(EMessage.Friend_Recommend_Refresh,new Handler(OnRecommendRefresh));
            MessageCenter.RemoveMessage<OtherInfoVo>(EMessage.Friend_SearchPlayer,new Handler<OtherInfoVo>(OnSearchPlayer));
            MessageCenter.RemoveMessage<long>(EMessage.Friend_Accept_Remove,new Handler<long>(OnReplySuccess));
            MessageCenter.RemoveMessage<long>(EMessage.Friend_Add_SendSuccess,new Handler<long>(OnAddSendSuccess));
            MessageCenter.RemoveMessage(EMessage.Friend_List_Refresh,new Handler(OnFriendListRefresh));
            MessageCenter.RemoveMessage<long>(EMessage.Friend_Give_Streng,new Handler<long>(OnGiveStreng));
            
            MessageCenter.RemoveMessage<long>(EMessage.Friend_Remove,new Handler<long>(OnRemove));
        };
        panel.OnRefresh = delegate(GameObject g) {
            UIWaiting.Show();
            UIFriendRequest.RecommendFriend(); 
        };
        panel.OnSearch = delegate(GameObject g) {
            // An empty search box shows a dialog and sends nothing.
            if(string.IsNullOrEmpty(panel.SearchInput.value))
            {
                UIDialog.Show("ui_friend_SearchNameEmpty");
                return;
            }
            UIWaiting.Show();
            UIFriendRequest.SearchPlayer(panel.SearchInput.value);
        };
        panel.OnSendAll = delegate(GameObject g) {
            UIWaiting.Show();
            UIFriendRequest.OneKeyGivePower();
        };
    }
    
    /// <summary>
    /// Friend_Remove, Friend_Add_SendSuccess and Friend_Accept_Remove all hide the row for that
    /// player id rather than rebuilding the list.
    /// </summary>
    void OnRemove(long playerId)
    {
        panel.friendListView.SetItemHide(playerId);
        panel.UpdateFriendNum();
    }
    
    void OnGiveStreng(long playerId)
    {
        panel.friendListView.SetItemGetPower(playerId);
        panel.UpdateGiveAndSendNum();
    }
    
    /// <summary>
    /// Rebuilds whichever view is currently selected, since a pushed new friend can arrive while
    /// any view is open.
    /// </summary>
    void OnFriendListRefresh()
    {
        panel.UpdateData((int)panel.viewType);
    }
    
    void OnAddSendSuccess(long playerId)
    {
        panel.friendListView.SetItemHide(playerId);
    }
    
    void OnReplySuccess(long playerId)
    {
        // Needs the accept list to be loaded. The mark shows while any request is still pending.
        panel.Btn_AppMark.SetActive(PureSingleton<UIFriendDataMgr>.instance.AcceptFriendList.Count>0);
        panel.friendListView.SetItemHide(playerId);
        panel.UpdateListNum();
    }
    
    void OnSearchPlayer(OtherInfoVo other)
    {
        // A search result is shown alone, in the recommend-friend layout.
        panel.friendListView.UpdateData(new System.Collections.Generic.List<OtherInfoVo>{other},UIFriendView.RecommendFriend);
    }
    
    void OnAcceptRefresh()
    {
        panel.RefreshData();
    }
    
    void OnRecommendRefresh()
    {
        panel.UpdateData((int)UIFriendView.RecommendFriend);
    }
}
