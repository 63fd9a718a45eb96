using System.Collections.Generic;

/// <summary>
/// 聊天记录（GET_CHAT_LIST 的回复）
/// </summary>
public class UIChatListSVo
{
    public List<UIChatSVo> chatList;
}
