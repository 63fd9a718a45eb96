/*
 * Decides when a newly obtained card is shown in the GetCard panel. SaveCard holds treasure cards
 * until ShowTreasureCard is called with their base id. Cards gained in a battle scene wait for the
 * Battle_Back_Main_City message, and others show at once. ShowCard queues a card while the panel
 * is already showing, and CheckQueue shows the next one.
 */
using System.Collections.Generic;

public class UIGetCardMgr : PureSingleton<UIGetCardMgr>
{
    public List<CardVo> TreasureCards = new List<CardVo>();
    public List<CardVo> InBattleGetCards = new List<CardVo>();
    internal Queue<CardVo> cardQueue = new Queue<CardVo>();

    public UIGetCardMgr()
    {
        MessageCenter.AddMessage(EMessage.Battle_Back_Main_City, OnBackCityShowCard);
    }

    public void OnBackCityShowCard()
    {
        for (int i = 0; i < InBattleGetCards.Count; i++)
        {
            this.ShowCard(InBattleGetCards[i]);
        }

        this.InBattleGetCards.Clear();
    }

    public void ShowCard(CardVo cardVo)
    {
        var logic = UILogicManager.Instance.GetLogic(UIFramework.EPanelID.GetCard) as UIGetCardLogic;
        if (logic != null && logic.IsShow)
        {
            // Queued cards wait for CheckQueue, which nothing in this class calls.
            cardQueue.Enqueue(cardVo);
        }
        else
        {
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.GetCard,
                new UIFramework.PanelData(cardVo));
        }
    }

    public void SaveCard(CardVo cardVo)
    {
        if (cardVo.wayType == GameType.GetWayType.TREASURE)
        {
            TreasureCards.Add(cardVo);
        }
        else if (PureSingleton<battle.HBattleDataMgr>.instance.IsBattleScene)
            InBattleGetCards.Add(cardVo);
        else
            ShowCard(cardVo);
    }

    public void CheckQueue()
    {
        if (cardQueue.Count > 0)
            ShowCard(cardQueue.Dequeue());
    }

    public void ShowTreasureCard(int cardID)
    {
        // Only the first card with that base id is taken and removed.
        CardVo treasureCard = TreasureCards.Find(a => a.baseId == cardID);

        if (treasureCard == null)
        {
            OutLog.LogError("TreasureCard is null");
            return;
        }

        TreasureCards.Remove(treasureCard);
        ShowCard(treasureCard);
    }
}
