/*
 * Rune slot item: UpdateItem activates the object, stores the goods and loads its icon. A click
 * posts Card_RuneOnSelect with whatever data is stored at click time, which is null before any
 * update.
 */
using UnityEngine;

public class UICardEquipRuneItem
{
    internal GoodsSVo data;
    internal GameObject go;
    private UITexture icon;

    public UICardEquipRuneItem(GameObject go)
    {
        this.go = go;
        this.icon = GameObjectUtil.FindChildComponent<UITexture>(go, "Equip/JingnengIcon");

        MyEventListener.Get(GameObjectUtil.FindChild(go, "Equip")).onClick = g =>
        {
            MessageCenter.PostMessage(EMessage.Card_RuneOnSelect, data);
        };
    }

    public void UpdateItem(GoodsSVo item)
    {
        go.SetActive(true);
        data = item;
        icon.mainTexture = AssetMgr.LoadIcon(item.Cfg.icon);
    }
}
