/*
 * Wraps one preset security-question row; clicking it copies the row's text into the question
 * input and hides the preset list.
 */
using UnityEngine;

public class UIAccountQuestionItem
{
    internal UILabel QuestionText;

    public UIAccountQuestionItem(GameObject go, UIAccountQuestionPanel parent)
    {
        QuestionText = GameObjectUtil.FindChildComponent<UILabel>(go, "Label");
        MyEventListener.Get(go).onClick = g => {
            parent.InputYouQu.value = QuestionText.text;
            parent.QuickQues.SetActive(false);
        };
    }

}
