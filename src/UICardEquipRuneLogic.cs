/*
 * Drives the crystal inlay panel. A Card_RuneOnSelect message fills afterInfo with the chosen
 * goods, after which Up equips it. Down unloads the crystal in the current slot.
 */
using UIFramework;

/// <summary>
/// 结晶镶嵌：选中背包里的结晶后可以镶嵌，已有结晶时可以卸下
/// </summary>
public class UICardEquipRuneLogic : UIBaseLogic<UICardEquipRunePanel>
{
    protected override void InitPanel()
    {
        panel.OnUp = g =>
        {
            if (panel.afterInfo.data != null)
            {
                CardEquipRuneData data = panel.data;
                // The request area is runeType plus one, so the first rune type maps to area 1.
                UICardRequest.EquipCrystal(data.CardId, (int)data.runeType + 1, data.grid, panel.afterInfo.data.baseId);
            }
        };
        panel.OnDown = g =>
        {
            // Down does nothing when the slot holds no crystal.
            if (panel.data.Current != null)
            {
                CardEquipRuneData data = panel.data;
                UICardRequest.UnloadCrystal(data.CardId, (int)data.runeType + 1, data.grid);
            }
        };
        panel.OnClose = g =>
        {
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.Card_EquipRune);
        };

        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage<GoodsSVo>(EMessage.Card_RuneOnSelect, OnSelect);
        };
        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage<GoodsSVo>(EMessage.Card_RuneOnSelect, OnSelect);
        };
    }

    private void OnSelect(GoodsSVo goods)
    {
        panel.afterInfo.UpdateItem(goods);
        ColorUtil.Colour(panel.Btn_Up);
    }
}
