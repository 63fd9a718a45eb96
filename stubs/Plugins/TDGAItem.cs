// Stand-in for TalkingData's TDGAItem: item purchase/use events, recorded in TalkingDataLog.
public static class TDGAItem
{
    public static void OnPurchase(string item, int itemNumber, double priceInVirtualCurrency)
    {
        TalkingDataLog.Record("TDGAItem.OnPurchase(" + item + ", " + itemNumber + ", " + priceInVirtualCurrency + ")");
    }

    public static void OnUse(string item, int itemNumber)
    {
        TalkingDataLog.Record("TDGAItem.OnUse(" + item + ", " + itemNumber + ")");
    }
}
