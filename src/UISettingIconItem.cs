/*
 * Wraps one selectable icon prefab. It remembers its config, shows a texture, and uses the active
 * state of its Selected child as the selection flag, so the flag and the visible mark always
 * agree.
 */
using UnityEngine;

/// <summary>
/// 更换头像界面的一个可选项（头像 HeadIconCfg 或称号 TitleIconCfg）：图标和选中标记。
/// 点击由界面绑定，界面记着选中的是哪一个
/// </summary>
public class UISettingIconItem<T>
{
    public T CurCfg;

    private UITexture Icon;
    private GameObject Selected;

    public UISettingIconItem(GameObject go)
    {
        Icon = GameObjectUtil.FindChildComponent<UITexture>(go, "Icon");
        Selected = GameObjectUtil.FindChild(go, "Selected");
    }

    internal bool IsSelect
    {
        get { return Selected.activeSelf; }
        set { Selected.SetActive(value); }
    }

    public void UpdateItem(T cfg, Texture icon)
    {
        CurCfg = cfg;
        Icon.mainTexture = icon;
    }

    /// <summary>
    /// 选中标记从 old 移到 item（都可以为空），返回 item
    /// </summary>
    public static UISettingIconItem<T> Select(UISettingIconItem<T> old, UISettingIconItem<T> item)
    {
        // If old and item are the same object, it is cleared and then set again, so it stays
        // selected.
        if (old != null)
        {
            old.IsSelect = false;
        }
        if (item != null)
        {
            item.IsSelect = true;
        }
        return item;
    }
}
