// Stand-in for TalkingData's TDGAVirtualCurrency: reward events of the game currency,
// recorded in TalkingDataLog.
public static class TDGAVirtualCurrency
{
    public static void OnReward(double virtualCurrencyAmount, string reason)
    {
        TalkingDataLog.Record("TDGAVirtualCurrency.OnReward(" + virtualCurrencyAmount + ", " + reason + ")");
    }
}
