/*
 * Keeps a static queue of ItemData so that item popups show one at a time.
 */
using System.Collections.Generic;

/// <summary>
/// 获得道具的弹窗（EPanelID.Common_GetItem）：弹窗开着时排队，关闭后显示下一个。
/// 开宝箱得到的道具由开箱结果界面展示，不再弹窗。
/// </summary>
public static class UIGetItemMgr
{
    static Queue<ItemData> itemQueue = new Queue<ItemData>();

    public static void ShowGetItem(int itemId, int num, GameType.GetWayType wayType)
    {
        if (wayType == GameType.GetWayType.TREASURE)
        {
            return;
        }
        ItemData item = new ItemData(itemId, num);
        ILogicBase logic = UILogicManager.Instance.GetLogic(UIFramework.EPanelID.Common_GetItem);
        // While the popup is showing, new items wait in the queue instead of replacing it.
        if (logic != null && ((UIGetItemLogic)logic).IsShow)
        {
            itemQueue.Enqueue(item);
        }
        else
        {
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Common_GetItem, new UIFramework.PanelData(item));
        }
    }

    public static void CheckQueue()
    {
        if (itemQueue.Count > 0)
        {
            ItemData item = itemQueue.Dequeue();
            // Re-entered with NONE so that a queued item is never filtered out as a treasure
            // reward. It opens, or goes back into the queue if the popup is still shown.
            ShowGetItem(item.item, item.num, GameType.GetWayType.NONE);
        }
    }
}
