/*
 * Shows a login notice split across three labels, with a "don't show again" toggle and a confirm
 * button. Their callbacks are supplied from outside. On show, the notice text is split on "{-}",
 * the panel is reset to the tween's start position, and Log1 to Log3 are filled one per frame. For
 * example, "A{-}B" gives A, B and an empty third label. Sections after the third are not shown.
 */
using UIFramework;
using UnityEngine;
using System;

public class UiLoginNoticePanel : UIBasePanel {
    // 确定按钮回调
    public UIEventListener.VoidDelegate OnConfirmClick;
    // 不再提示Toggle改变回调
    public EventDelegate OnNoPromptToggle;
    // ========================声明元素=========================
    private UILabel log1Label;			//公告
    private UILabel log2Label;			//公告
    private UILabel log3Label;			//公告
    public UIToggle noPromptToggle;		//不再提示Toggle

    // ========================面板属性设置=========================
    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.Fixed;
        m_PanelProperty.bgMode = UIPanelBgMode.None;
    }
    
    // ========================获取所有元素References=========================
    protected override void OnBindPanelElements()
    {
        log1Label = transform.Find("Scroll View/Log1").GetComponent<UILabel>();
        log2Label = transform.Find("Scroll View/Log2").GetComponent<UILabel>();
        log3Label = transform.Find("Scroll View/Log3").GetComponent<UILabel>();
        noPromptToggle = transform.Find("Toggle").GetComponent<UIToggle>();
    }

    // ========================处理UI动作事件=========================
    protected override void AddDelegate()
    {
        // The delegate's current value is copied here, so OnConfirmClick must be set before
        // AddDelegate runs; a later reassignment does not reach the button.
        MyEventListener.Get(transform.Find("ConfirmBtn").gameObject).onClick=OnConfirmClick;//确定
        noPromptToggle.onChange.Add(OnNoPromptToggle);
    }

     int logIndex;
     string[] sections;
    protected override void OnShowPanel()
    {
        logIndex=0;
        //公告
        sections= System.Text.RegularExpressions.Regex.Split(PureSingleton<LoginNoticeMgr>.instance.noticeData, "{-}",System.Text.RegularExpressions.RegexOptions.IgnoreCase);

        transform.localPosition=GetComponent<TweenPosition>().from;
        NextFrame();
    }
    private void NextFrame()
    {
        // Stops after three calls. When there are fewer sections than labels, the leftover labels
        // get an empty string, which overwrites text from an earlier show.
        if(logIndex<3)
        {
            string section=string.Empty;
            if(logIndex<sections.Length)
                section=sections[logIndex];
            try
            {
                transform.Find("Scroll View/Log"+(logIndex+1)).GetComponent<UILabel>().text =section;
            }catch(Exception e)
            {
                OutLog.LogError(e.Message,e.StackTrace);
            }
            // The next call is scheduled before logIndex++, but it runs in a later frame, so it
            // sees the incremented index.
            TimerBaseManager<TimerManager>.instance.DoFrameOnce(1, new Handler(NextFrame));
            logIndex++;
        }
    }
}
