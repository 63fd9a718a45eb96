/*
 * Wires the top bar of the main UI. Back and home buttons navigate through UIManager, and shortcut
 * buttons post Open_View with a target panel id. A matched pair of observer callbacks subscribes
 * and unsubscribes the panel's refresh handlers on MessageCenter. The add and remove lists hold
 * the same 17 message and handler pairs, so a pair dropped from one list would keep firing or
 * never fire. Main city enter and leave messages switch the corner between the player head and the
 * home button.
 */
using ProtoDef;

using UIFramework;
using Logic;

public class UIMainTopLogic : UIBaseLogic<UiMainTopPanel>
{
    /// <summary>
    /// Only assigns callbacks to the panel. Nothing is subscribed until AddObserver is invoked.
    /// </summary>
    protected override void InitPanel()
    {
        panel.OnBackBtn = go => UIManager.Instance.BackNavigation();

        panel.OnHomeBtn = go => UIManager.Instance.BackHome();

        panel.OnShowCard = go => MessageCenter.PostMessage(EMessage.Open_View, EPanelID.CardLibrary);
        // The bag is the only view opened here with a PanelData argument, built from false.
        panel.OnShowBag = go => MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Bag, new PanelData(false));
        panel.OnShowEquip = go => MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Equip);
        panel.OnShowChat = go => MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Chat);
        panel.OnSetting = go => MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Setting);
        panel.OnVIP = go => MessageCenter.PostMessage(EMessage.Open_View, EPanelID.VIP);
        panel.OnTaskMission = go => MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Achievement);
        panel.OnPokedex = go => MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Pokedex);
        panel.OnAddDiamond = g => MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Topup);
        panel.OnAddGold = g => MessageCenter.PostMessage(EMessage.Open_View, EPanelID.BuyCoin);

        // Each handler here is a method group on the panel or on this class. RemoveObserver must
        // pass the same message and method for every one of them.
        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage(EMessage.Gold_Refresh, panel.RefreshGold);
            MessageCenter.AddMessage(EMessage.Diamonds_Refresh, panel.RefreshDiamond);
            MessageCenter.AddMessage(EMessage.Back_Main_City, ShowPlayerHead);
            MessageCenter.AddMessage(EMessage.Leave_Main_City, ShowHomeBtn);
            // Red-point messages carry a bool, so they use the generic overloads, and removal must
            // use the same type argument.
            MessageCenter.AddMessage<bool>(EMessage.RedPoint_Chat, panel.CheckChatMark);
            MessageCenter.AddMessage<bool>(EMessage.RedPoint_Bag, panel.CheckBagMark);
            MessageCenter.AddMessage<bool>(EMessage.RedPoint_Achievement, panel.CheckAchievementMark);
            MessageCenter.AddMessage<bool>(EMessage.RedPoint_Card, panel.CheckCardMark);
            MessageCenter.AddMessage<bool>(EMessage.RedPoint_Function, panel.CheckFunctionMark);
            MessageCenter.AddMessage<bool>(EMessage.RedPoint_Equip, panel.CheckEquipMark);
            MessageCenter.AddMessage(EMessage.Setting_ChangeIcon, panel.RefreshPlayerIcon);
            MessageCenter.AddMessage(EMessage.Setting_ChangeName, panel.RefreshPlayerName);
            MessageCenter.AddMessage(EMessage.Level_Refresh, panel.RefreshLevel);
            MessageCenter.AddMessage(EMessage.VIPLevel_Refresh, panel.RefreshVIPLevel);
            MessageCenter.AddMessage<UnityEngine.GameObject>(EMessage.UICamera_Click, panel.OnCameraClick);
            MessageCenter.AddMessage(EMessage.Language_OnChange, OnLanguageChange);
            // Level_Refresh has two subscribers: the level label refresh above and the lock update
            // here. Both run for one message.
            MessageCenter.AddMessage(EMessage.Level_Refresh, panel.SetAllLock);
        };

        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.Gold_Refresh, panel.RefreshGold);
            MessageCenter.RemoveMessage(EMessage.Diamonds_Refresh, panel.RefreshDiamond);
            MessageCenter.RemoveMessage(EMessage.Back_Main_City, ShowPlayerHead);
            MessageCenter.RemoveMessage(EMessage.Leave_Main_City, ShowHomeBtn);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_Chat, panel.CheckChatMark);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_Bag, panel.CheckBagMark);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_Achievement, panel.CheckAchievementMark);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_Equip, panel.CheckEquipMark);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_Card, panel.CheckCardMark);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_Function, panel.CheckFunctionMark);
            MessageCenter.RemoveMessage(EMessage.Setting_ChangeIcon, panel.RefreshPlayerIcon);
            MessageCenter.RemoveMessage(EMessage.Setting_ChangeName, panel.RefreshPlayerName);
            MessageCenter.RemoveMessage(EMessage.Level_Refresh, panel.RefreshLevel);
            MessageCenter.RemoveMessage(EMessage.VIPLevel_Refresh, panel.RefreshVIPLevel);
            MessageCenter.RemoveMessage<UnityEngine.GameObject>(EMessage.UICamera_Click, panel.OnCameraClick);
            MessageCenter.RemoveMessage(EMessage.Language_OnChange, OnLanguageChange);
            MessageCenter.RemoveMessage(EMessage.Level_Refresh, panel.SetAllLock);
        };
    }

    void OnLanguageChange()
    {
        // Re-reads the text of each label in HideText after the language changes.
        panel.HideText.ForEach(a => a.RefreshLabelText());
    }

    void ShowPlayerHead()
    {
        // The check relies on the panel's bool conversion, so a message that arrives while the
        // panel reads as false changes nothing.
        if (panel)
        {
            panel.playerHead.SetActive(true);
            panel.homeBtn.SetActive(false);
        }
    }

    /// <summary>
    /// Mirror of ShowPlayerHead: outside the main city, the home button replaces the player head.
    /// </summary>
    void ShowHomeBtn()
    {
        if (panel)
        {
            panel.playerHead.SetActive(false);
            panel.homeBtn.SetActive(true);
        }
    }
}
