using UnityEngine;

/// <summary>
/// 更换头像界面的一个头像
/// </summary>
public class UISettingHeadItem
{
    private UITexture Icon;
    private GameObject Selected;
    private UISettingChangeIconPanel parent;

    public HeadIconCfg CurCfg;

    public UISettingHeadItem(GameObject go, UISettingChangeIconPanel parent)
    {
        this.parent = parent;
        Icon = GameObjectUtil.FindChildComponent<UITexture>(go, "Icon");
        Selected = GameObjectUtil.FindChild(go, "Selected");
        MyEventListener.Get(go).onClick = delegate
        {
            IsSelect = true;
        };
    }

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
                parent.IconOnSelect = this;
            }
        }
    }

    public void UpdateItem(HeadIconCfg cfg)
    {
        CurCfg = cfg;
        Icon.mainTexture = AssetMgr.LoadIcon(cfg.icon);
    }
}
