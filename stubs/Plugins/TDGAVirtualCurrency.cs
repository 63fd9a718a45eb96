// Stand-in for TalkingData's TDGAVirtualCurrency: charge and reward events of the game currency,
// recorded in TalkingDataLog.
public static class TDGAVirtualCurrency
{
    public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
    {
        TalkingDataLog.Record("TDGAVirtualCurrency.OnChargeRequest(" + orderId + ", " + iapId + ", " + currencyAmount + ", " + currencyType + ", " + virtualCurrencyAmount + ", " + paymentType + ")");
    }

    public static void OnChargeSuccess(string orderId)
    {
        TalkingDataLog.Record("TDGAVirtualCurrency.OnChargeSuccess(" + orderId + ")");
    }

    public static void OnReward(double virtualCurrencyAmount, string reason)
    {
        TalkingDataLog.Record("TDGAVirtualCurrency.OnReward(" + virtualCurrencyAmount + ", " + reason + ")");
    }
}
