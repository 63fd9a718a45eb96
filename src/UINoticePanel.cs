/*
 * Shows a scrolling notice in the top bar. InitData sets the text, sizes the tween to the label
 * width and starts it. The tween's finished callback counts down the remaining passes and replays
 * the scroll. When the count reaches zero it hands off to UINoticeMgr.instance.DoNext for the next
 * notice.
 */
using UIFramework;
using UnityEngine;

public class UINoticePanel : UIBasePanel
{
    UILabel Text;
    TweenPosition TP_Text;

    UIChatSVo data;
    int loopTimes;

    public UINoticePanel()
        : base()
    { }

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.None;
        m_PanelProperty.panelType = UIPanelType.TopBar;
    }

    protected override void OnBindPanelElements()
    {
        Transform trans = transform.Find("Border/Panel/Label");
        Text = trans.GetComponent<UILabel>();
        TP_Text = trans.GetComponent<TweenPosition>();
        EventDelegate.Callback callback = delegate() {
            // Counts down one pass per finish; with loopTimes 3 the text scrolls three times
            // before DoNext is called.
            loopTimes--;
            if (loopTimes <= 0)
            {
                UINoticeMgr.instance.DoNext();
            }
            else
            {
                TP_Text.ResetToBeginning();
                TP_Text.PlayForward();
            }
        };
        TP_Text.AddOnFinished(callback);
    }

    public override void InitData(PanelData panelData)
    {
        this.data = panelData.data as UIChatSVo;
        // A notice without notice settings scrolls once and shows the raw content rather than the
        // language text.
        loopTimes = data.notice == null ? 1 : data.notice.loopTime;
        Text.text = data.notice == null ? data.content : data.LanguageContent;
        // Starts 235 right of centre and ends 235 plus the label width to the left, so the text
        // travels 470 + width at 100 units a second: a width of 330 travels 800 in 8 seconds.
        TP_Text.from = Vector3.right * 235;
        TP_Text.to = Vector3.left * (235 + Text.width);
        TP_Text.duration = (470 + Text.width) / 100.0f;
        TP_Text.ResetToBeginning();
        TP_Text.PlayForward();
    }
}
