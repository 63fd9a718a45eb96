/// <summary>
/// 活动模块（ENetModule.ACTIVITY）的命令号
/// </summary>
public enum ActivityCmd
{
    GET_ACTIVITY_INFO = 1, //请求活动信息
    GET_TIME_TREASURE = 2, //请求限时宝藏信息
}
