using UnityEngine;

/// <summary>
/// 更换头像界面的一个称号（头像框）；再点一次选中的称号取消选择
/// </summary>
public class UISettingTitleItem
{
    private UITexture Icon;
    private GameObject Selected;
    private UISettingChangeIconPanel parent;

    public TitleIconCfg CurCfg;

    public UISettingTitleItem(GameObject go, UISettingChangeIconPanel parent)
    {
        this.parent = parent;
        Icon = GameObjectUtil.FindChildComponent<UITexture>(go, "Icon");
        Selected = GameObjectUtil.FindChild(go, "Selected");
        MyEventListener.Get(go).onClick = delegate
        {
            IsSelect = !IsSelect;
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
                parent.TitleOnSelect = this;
            }
            else if (parent.TitleOnSelect == this)
            {
                parent.TitleOnSelect = null;
            }
        }
    }

    public void UpdateItem(TitleIconCfg cfg)
    {
        CurCfg = cfg;
        Icon.mainTexture = AssetMgr.LoadTexture(cfg.icon);
    }
}
