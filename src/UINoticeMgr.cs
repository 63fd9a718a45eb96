/*
 * Shows notices one at a time. A notice that arrives while the notice panel is shown waits in a
 * first-in, first-out queue; otherwise it opens the panel at once. DoNext shows the next queued
 * notice, or hides the panel when none remain.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using sxmj.proto;
using ProtoDef;
using System.Linq;
using System.Timers;
using UIFramework;
using Utils;


public class UINoticeMgr : PureSingleton<UINoticeMgr>
{
    Queue<UIChatSVo> MessageQueue = new Queue<UIChatSVo>();

    public void StartShow(UIChatSVo chat)
    {
        // A chat with noticeId 0 is dropped: it is neither shown nor queued.
        if (chat.noticeId == 0) return;

        UIBasePanel panel = UIManager.Instance.GetPanel(EPanelID.Notice);
        if (panel != null && panel.IsShown)
        {
            MessageQueue.Enqueue(chat);
        }
        else
        {
            OpenNoticePanel(chat);
        }
    }

    void OpenNoticePanel(UIChatSVo chat)
    {
        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Notice, new PanelData(chat));
    }

    internal void DoNext()
    {
        if (MessageQueue.Count <= 0)
        {
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.Notice);
            return;
        }

        OpenNoticePanel(MessageQueue.Dequeue());
    }
}
