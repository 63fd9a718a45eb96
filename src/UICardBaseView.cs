/*
 * Base for the card panel's sub-views: the constructor stores the panel and root object and binds
 * child elements. UpdateData stores the card, then runs the subclass refresh, and Show and Hide
 * toggle the root's active state.
 */
using UnityEngine;

public abstract class UICardBaseView : IDispose
{
    protected UICardPanel cardPanel;
    protected GameObject go;
    protected CardVo cardVo;

    public UICardBaseView(UICardPanel mCardPanel, GameObject mGo)
    {
        cardPanel = mCardPanel;
        go = mGo;
        // This virtual call runs the subclass binding before the subclass constructor body.
        OnBindPanelElements();
    }

    protected abstract void OnBindPanelElements();

    public void UpdateData(CardVo mCardVo, bool wantReset = true)
    {
        cardVo = mCardVo;
        UpdateData(wantReset);
    }

    protected abstract void UpdateData(bool wantReset);

    public virtual UICardBaseView ShowView()
    {
        GameObjectUtil.SetActive(go, true);
        return this;
    }

    public virtual void HideView()
    {
        GameObjectUtil.SetActive(go, false);
    }

    public virtual void Dispose()
    {
    }
}
