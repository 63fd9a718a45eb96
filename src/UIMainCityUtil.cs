/// <summary>
/// A singleton that tracks whether the player is in the main city, through Leave/Back messages
/// subscribed in its constructor, and that gates the welfare panel on five replies.
/// SetWelfareRequestNum stores the enter type, fires five requests, and sets the counters to 5 and
/// 0. Each CheckEnterWelfare call adds one, and only the call that brings the count to exactly 5
/// opens Welfare with the stored type; later calls do not reopen it.
/// </summary>
public class UIMainCityUtil:PureSingleton<UIMainCityUtil>
{
    private int requestNum;
    private int receptionNum;
    private UIWelfareType enterType;
    public bool IsInMainCity = true;

    public UIMainCityUtil():base()
    {
        MessageCenter.AddMessage(EMessage.Leave_Main_City, () =>
        {
            IsInMainCity = false;
        });
        MessageCenter.AddMessage(EMessage.Back_Main_City, () =>
        {
            IsInMainCity = true;
        });
    }

    public void SetWelfareRequestNum(UIWelfareType enterType = UIWelfareType.FirstTopup)
    {
        this.enterType = enterType;
        UISignRequest.GetFirstChargeStatus();
        UISignRequest.GetSignInfo();
        UIWelfareRequest.GetChargeInfo();
        UIWelfareRequest.GetFundInfo();
        UIWelfareRequest.GetExchangeInfo();
        requestNum = 5;
        receptionNum = 0;
    }

    public void CheckEnterWelfare()
    {
        receptionNum++;
        if (receptionNum == requestNum)
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Welfare, new UIFramework.PanelData(enterType));
    }
}
