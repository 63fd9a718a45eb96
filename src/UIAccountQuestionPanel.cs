/*
 * Binds the security-question panel: two inputs, a toggleable preset list, and one
 * UIAccountQuestionItem per preset row. Each item keeps a reference back to this panel so a click
 * can fill InputYouQu and collapse QuickQues. The logic class supplies the close, confirm and
 * list-toggle delegates, which AddDelegate attaches to their buttons.
 */
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

public class UIAccountQuestionPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnClose;
    public UIEventListener.VoidDelegate OnQuestionSelect;
    public UIEventListener.VoidDelegate OnConfirm;
    internal GameObject QuickQues;
    internal UIInput InputYouQu;
    internal UIInput InputYouAn;
    /// <summary>
    /// Holds the row wrappers; their click handlers stay attached to the rows after construction.
    /// </summary>
    List<UIAccountQuestionItem> QuestionList = new List<UIAccountQuestionItem>();

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        QuickQues = GameObjectUtil.FindChildGO(transform, "QuickQues");
        InputYouQu = GameObjectUtil.FindChildComponent<UIInput>(transform, "Center/Center/InputYouQu");
        InputYouAn = GameObjectUtil.FindChildComponent<UIInput>(transform, "Center/Center/InputYouAn");
        Transform questionGrid = transform.Find("QuickQues/Grid");
        // The row count comes from the grid's children, and rows are looked up by the names Ques0
        // to Ques{n-1}. With three children, for example, it looks up Ques0, Ques1 and Ques2, so
        // every child must follow that naming.
        int n = questionGrid.childCount;
        for (int i = 0; i < n; i++)
        {
            // Passing this lets each item write into InputYouQu and hide QuickQues directly.
            QuestionList.Add(new UIAccountQuestionItem(GameObjectUtil.FindChildGO(questionGrid, "Ques" + i), this));
        }
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "btnClose")).onClick = OnClose;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "OKBtn")).onClick = OnConfirm;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "QuitSelectQu")).onClick = OnQuestionSelect;
    }

    /// <summary>
    /// Hides the preset list directly, which matches what a row click does.
    /// </summary>
    public void HideQuick()
    {
        QuickQues.SetActive(false);
    }
}
