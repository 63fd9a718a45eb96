/*
 * Logic for the notice panel; its setup step binds no callbacks.
 */
using ProtoDef;

using UIFramework;
using Logic;

public class UINoticeLogic : UIBaseLogic<UINoticePanel>
{
    protected override void InitPanel()
    {
    }
}
