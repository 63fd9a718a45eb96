// Stand-in for TalkingData's TDGAItem: item purchase events, recorded in TalkingDataLog.
public static class TDGAItem
{
    public static void OnPurchase(string item, int itemNumber, double priceInVirtualCurrency)
    {
        TalkingDataLog.Record("TDGAItem.OnPurchase(" + item + ", " + itemNumber + ", " + priceInVirtualCurrency + ")");
    }
}
