/// <summary>
/// 运营活动模块的消息
/// </summary>
public class UIOperateNetVo
{
    //请求一类活动的信息（累计活动、节日活动）
    public class ActivityTypeCVo
    {
        public int type;
    }
}
