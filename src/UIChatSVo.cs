/// <summary>
/// 一条聊天消息（服务器发来）。noticeId 不为 0 的是系统公告：content 是公告文字的语言 key，
/// 公告表给出滚动次数；noticeId 为 0 的是玩家聊天，content 是原文。
/// </summary>
public class UIChatSVo
{
    public UIChannelType channel;
    public long playerId;
    public string name;
    public string content;
    public int noticeId;

    /// <summary>
    /// 公告配置；不是公告或表里没有时为 null
    /// </summary>
    public NoticeCfg notice
    {
        get { return noticeId == 0 ? null : BaseCfgHelper<NoticeCfgHelper, NoticeCfg>.instance.GetCfg(noticeId); }
    }

    /// <summary>
    /// 按当前语言的公告文字
    /// </summary>
    public string LanguageContent
    {
        get { return Language.text(content); }
    }
}
