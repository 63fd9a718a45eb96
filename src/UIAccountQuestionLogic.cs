/*
 * Handles the bind-security-question panel: close, submit and toggling the preset question list.
 */
using UIFramework;

public class UIAccountQuestionLogic : UIBaseLogic<UIAccountQuestionPanel>
{
    protected override void InitPanel()
    {
        panel.OnClose = go =>
        {
            // Both inputs are emptied before hiding so the next opening starts blank.
            panel.InputYouAn.value = string.Empty;
            panel.InputYouQu.value = string.Empty;
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.AccountQuestion);
        };

        panel.OnConfirm = go =>
        {
            // The binding request is sent only when VerifyInputLength accepts both values with the
            // bounds 6 and 50.
            if (VerifyInputUtil.VerifyInputLength(panel.InputYouQu.value, panel.InputYouAn.value, 6, 50))
            {
                UIAccountRequest.BindAccountQuestion(panel.InputYouQu.value, panel.InputYouAn.value);
            }
        };

        panel.OnQuestionSelect = go =>
        {
            // Toggles rather than shows, so the same button both opens and closes the list.
            panel.QuickQues.SetActive(!panel.QuickQues.activeSelf);
        };
    }
}
