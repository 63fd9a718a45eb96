/*
 * Base for bag sub-views that each toggle one GameObject. isShow makes repeated Show or Hide calls
 * do nothing, and Dispose only hides.
 */
using UnityEngine;

public abstract class UIBagBaseView:IDispose
{
    protected UIBagPanel parentPanel;
    internal GameObject go;
    public bool isShow = false;

    abstract protected void OnBindPanelElements();

    public UIBagBaseView(UIBagPanel parent, GameObject go)
    {
        parentPanel = parent;
        this.go = go;
        // The abstract binding runs inside this base constructor, before any derived constructor
        // body, so overrides cannot rely on fields that derived constructors set.
        OnBindPanelElements();
    }

    public virtual UIBagBaseView ShowView()
    {
        if (isShow)
        {
            return this;
        }
        isShow = true;
        GameObjectUtil.SetActive(go, true);
        return this;
    }

    public virtual void HideView()
    {
        if (!isShow)
        {
            return;
        }
        isShow = false;
        GameObjectUtil.SetActive(go, false);
    }

    public virtual void Dispose()
    {
        HideView();
    }
}
