/*
 * One mining cell. UpdateItem shows the status as the sprite name and clears the digging and
 * select marks; afterwards UIMiningPanel drives the digging label and the collected mark. A click
 * reads the panel's BoomSelect and OnDiggingIndex to decide which request to send. A drag is
 * broadcast as Mining_OnDrag with the item's GameObject.
 */
using UnityEngine;
using UIFramework;

/// <summary>
/// 矿区的一个矿格：图标是矿格状态，挖掘中显示剩余时间，领取后显示已领取。
/// 点击：boss 攻击（选了炸弹时炸 boss）；正在挖的矿格打开使用炸弹界面；有矿格在挖时其他矿格不能挖；否则开始挖。
/// </summary>
public class UIMiningFieldItem : GridPartItem
{
    public MiningElementVo data;

    UISprite Icon;
    UILabel DiggingLabel;
    GameObject GetMark;
    GameObject SelectMark;
    UIMiningPanel panel;

    public override void OnBindItemElements(GameObject go, UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent, initArgs);
        panel = parent as UIMiningPanel;
        Icon = go.GetComponent<UISprite>();
        DiggingLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "Digging");
        GetMark = GameObjectUtil.FindChildGO(go, "Get");
        SelectMark = GameObjectUtil.FindChildGO(go, "Select");
        MyEventListener listener = MyEventListener.Get(go);
        listener.onClick = OnClick;
        listener.onDrag = OnDrag;
    }

    public override void UpdateItem(object itemData)
    {
        data = (MiningElementVo)itemData;
        // The sprite name is the name of the MiningStatus value, so a sprite is needed for each
        // status the server sends.
        Icon.spriteName = ((MiningStatus)data.status).ToString();
        GetMark.SetActive(data.isGet);
        DiggingLabel.gameObject.SetActive(false);
        SelectMark.SetActive(false);
    }

    public void SetIsGet()
    {
        // Marks the cell collected both in its data and on screen, and hides the countdown.
        data.isGet = true;
        GetMark.SetActive(true);
        DiggingLabel.gameObject.SetActive(false);
    }

    public void SetDigging(bool digging)
    {
        DiggingLabel.gameObject.SetActive(digging);
    }

    /// <summary>
    /// 剩余挖掘时间（毫秒），按秒向上取整显示
    /// </summary>
    public void SetLeftTime(long leftTime)
    {
        // Milliseconds are rounded up to whole seconds: 1001 ms shows 2, 1000 shows 1 and 0 shows
        // 0.
        DiggingLabel.text = Language.text("ui_mining_digging", (leftTime + 999) / 1000);
    }

    public void SetSelect(bool select)
    {
        SelectMark.SetActive(select);
    }

    void OnClick(GameObject go)
    {
        if (data.isGet)
        {
            return;
        }
        // Bosses are handled before the digging check, so a boss can be attacked or bombed while
        // another cell is being dug.
        if (data.status == (int)MiningStatus.Boss)
        {
            if (panel.BoomSelect)
            {
                UIMiningRequest.ExplodeBoss(data.index);
            }
            else
            {
                UIMiningRequest.AttackBoss(data.index);
            }
            return;
        }
        // While a cell is being dug, clicking that same cell offers bombs and clicking any other
        // cell only shows a message.
        if (panel.OnDiggingIndex != -1)
        {
            if (panel.OnDiggingIndex == data.index)
            {
                MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Mining_UseBomb, new PanelData(data));
            }
            else
            {
                UIDialog.Show("ui_mining_onMining");
            }
            return;
        }
        // Starts digging with the current bomb choice and shows the waiting indicator while the
        // request is pending.
        UIMiningRequest.Mining(data.index, panel.BoomSelect);
        UIWaiting.Show();
    }

    void OnDrag(GameObject go, Vector2 delta)
    {
        MessageCenter.PostMessage(EMessage.Mining_OnDrag, go);
    }
}
