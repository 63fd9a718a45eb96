/*
 * Wraps one head icon in the role creation grid. Clicking it sets IsSelect, which shows its
 * Selected marker and registers it as the panel's OnSelect; the panel then switches the previous
 * item off. UpdateItem swaps in a new config and its icon.
 */
using UnityEngine;

public class UICreateRoleHeadItem : IDispose
{
    private UITexture PlayerIcon;
    private GameObject Selected;
    private UICreateRolePanel parent;

    internal HeadIconCfg curCfg;

    public UICreateRoleHeadItem(GameObject go, UICreateRolePanel parent)
    {
        this.parent = parent;
        PlayerIcon = GameObjectUtil.FindChildComponent<UITexture>(go, "PlayerIcon");
        Selected = GameObjectUtil.FindChild(go, "Selected");
        MyEventListener.Get(go).onClick = delegate
        {
            IsSelect = true;
            return;
        };
    }

    /// <summary>
    /// Reads the marker's active state directly. Setting it to false leaves the panel's OnSelect
    /// unchanged.
    /// </summary>
    internal bool IsSelect
    {
        get
        {
            return Selected.activeSelf;
        }
        set
        {
            Selected.SetActive(value);
            if (value)
            {
                parent.OnSelect = this;
            }
        }
    }

    public void UpdateItem(HeadIconCfg cfg)
    {
        curCfg = cfg;
        PlayerIcon.mainTexture = AssetMgr.LoadIcon(cfg.icon);
    }

    public void Dispose()
    {
        // The Unity object check skips a component that has been destroyed.
        if (PlayerIcon)
        {
            PlayerIcon.mainTexture = null;
        }
    }
}
