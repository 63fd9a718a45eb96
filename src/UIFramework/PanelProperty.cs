namespace UIFramework
{
    /// <summary>
    /// 面板属性：所在层级和背景模式，面板在 InitPanelProperty 中设置
    /// </summary>
    public class PanelProperty
    {
        public UIPanelType panelType;
        public UIPanelBgMode bgMode;
    }
}
