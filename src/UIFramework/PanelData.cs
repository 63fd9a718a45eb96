namespace UIFramework
{
    /// <summary>
    /// 打开界面时传给面板 InitData 的数据
    /// </summary>
    public class PanelData
    {
        public object data;

        public PanelData(object data)
        {
            this.data = data;
        }
    }
}
