/*
 * Binds the change-password view, showing the security question passed in by the opener and
 * exposing three inputs that UIAccountChangePasswordLogic reads and clears. InitData must run
 * before OnShowPanel, because the question text is stored first and written to the label only on
 * show.
 */
using UIFramework;

public class UIAccountChangePasswordPanel : UIBasePanel
{

    public UIEventListener.VoidDelegate OnClose;
    public UIEventListener.VoidDelegate OnConfirm;
    UILabel Question;
    internal UIInput InputAnswer;
    internal UIInput InputPsw;
    internal UIInput InputPsw2;
    string question;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        Question = GameObjectUtil.FindChildComponent<UILabel>(transform, "Center/Questions/Label");
        // Internal so the logic class can read the answer and both password fields and reset them
        // on close.
        InputAnswer = GameObjectUtil.FindChildComponent<UIInput>(transform, "Center/Center/InputAc");
        InputPsw = GameObjectUtil.FindChildComponent<UIInput>(transform, "Center/Center/InputPsw");
        InputPsw2 = GameObjectUtil.FindChildComponent<UIInput>(transform, "Center/Center/InputPsw2");
    }

    public override void InitData(PanelData panelData)
    {
        // The question arrives as PanelData.data from UILoginAccountLogic's GetBindQuestion
        // result; ToString is needed because data is held untyped.
        question = panelData.data.ToString();
    }

    protected override void AddDelegate()
    {
        // The delegates must be assigned by the logic's InitPanel before AddDelegate runs, or null
        // handlers are bound.
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "btnClose")).onClick = OnClose;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "OKBtn")).onClick = OnConfirm;
    }

    protected override void OnShowPanel()
    {
        Question.text = question;
    }
}
