/// <summary>
/// 没有逻辑类的面板使用的通用逻辑
/// </summary>
public class UICommonLogic<T> : UIBaseLogic<T> where T : UIFramework.UIBasePanel, new()
{
    /// <summary>
    /// Nothing to set up, so the panel runs with only the base logic's behavior.
    /// </summary>
    protected override void InitPanel()
    {
    }
}
