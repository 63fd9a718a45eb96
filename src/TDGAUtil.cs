/// <summary>
/// TalkingData 统计的简便调用
/// </summary>
public static class TDGAUtil
{
    /// <summary>
    /// 记录一次完成的事件，事件名取数据的类型名（枚举值记为 类型.值）
    /// </summary>
    public static void OnRecordTalkingData(object data)
    {
        // Null data records nothing.
        if (data == null)
        {
            return;
        }
        // An enum value Foo of type EStep gives "EStep.Foo"; any other object gives only its type
        // name, so all instances of one class share an event name.
        string name = data is System.Enum ? data.GetType().Name + "." + data : data.GetType().Name;
        TDGAMission.OnCompleted(name);
    }

    /// <summary>
    /// 记录一次用虚拟币（钻石）的购买
    /// </summary>
    public static void OnPurchase(string item, int itemNumber, double priceInVirtualCurrency)
    {
        TDGAItem.OnPurchase(item, itemNumber, priceInVirtualCurrency);
    }
}
