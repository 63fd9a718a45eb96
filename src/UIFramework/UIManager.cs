/*
 * Creates panels from prefabs on demand, keeps one instance per EPanelID and remembers the last
 * data given to each, so a panel can be shown again with that data. Panels of type First form a
 * navigation list whose last entry is the only visible First panel: showing one hides the previous
 * top, and closing the top shows the one beneath again. Panels of other types are shown and hidden
 * without touching navigation. Each panel sits under a layer for its type, and the layers' UIPanel
 * depth rises with the enum value.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UIFramework
{
    /// <summary>
    /// 面板管理：按 EPanelID 创建、显示、隐藏、销毁面板。面板按 UIPanelType 放在 UI 根节点下的层级里；
    /// First 类型的面板组成导航栈，第一个 First 面板打开时发 Leave_Main_City，栈清空时发 Back_Main_City。
    /// </summary>
    public class UIManager
    {
        /// <summary>
        /// Created on first access of Instance and kept from then on.
        /// </summary>
        private static UIManager _instance;

        public static UIManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new UIManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// 面板预设路径（ResRule.UI_PATH 下）
        /// </summary>
        public static readonly Dictionary<EPanelID, string> panelPaths = new Dictionary<EPanelID, string>
        {
            { EPanelID.Waiting, "UI_Common/Waiting" },
            { EPanelID.PanelWaiting, "UI_Common/PanelWaiting" },
            { EPanelID.Loading, "UI_Login/Loading" },
            { EPanelID.LoadingScene, "UI_Login/LoadingScene" },
            { EPanelID.Dialog, "UI_Common/Dialog" },
            { EPanelID.OneBtnDialog, "UI_Common/OneBtnDialog" },
            { EPanelID.LabDialog, "UI_Common/LabDialog" },
            // login
            { EPanelID.LoginServer, "UI_Login/LoginServer" },
            { EPanelID.LoginUpdateLog, "UI_Login/LoginUpdateLog" },
            { EPanelID.LoginAccount, "UI_Login/LoginAccount" },
            { EPanelID.CreateAccount, "UI_Login/CreateAccount" },
            { EPanelID.AccountChangePwd, "UI_Login/AccountChangePwd" },
            // net
            { EPanelID.CreateRole, "UI_Login/CreateRole" },
            { EPanelID.AccountQuestion, "UI_Login/AccountQuestion" },
            // main
            { EPanelID.MainCity, "UI_Main/MainCity" },
            { EPanelID.MainTopBar, "UI_Main/MainTopBar" },
            { EPanelID.ChangeIcon, "UI_Setting/ChangeIcon" },
            { EPanelID.SettingAbout, "UI_Setting/SettingAbout" },
            { EPanelID.Topup, "UI_TopupAndShop/Topup" },
            { EPanelID.Notice, "UI_Common/Notice" },
            // cards
            { EPanelID.CardLibrary, "UI_Cards/CardLibrary" },
            { EPanelID.Card, "UI_Cards/Card" },
            { EPanelID.CardEvolution, "UI_Cards/CardEvolution" },
            { EPanelID.CardDecompose, "UI_Cards/CardDecompose" },
            { EPanelID.Card_EquipRune, "UI_Cards/CardEquipRune" },
            { EPanelID.CardChangePiece, "UI_Cards/CardChangePiece" },
            { EPanelID.GetCard, "UI_Cards/GetCard" },
            { EPanelID.Pokedex, "UI_Pokedex/Pokedex" },
            { EPanelID.PokedexInfo, "UI_Pokedex/PokedexInfo" },
            // bagshop
            { EPanelID.Bag, "UI_Bag/Bag" },
            { EPanelID.SaleNum, "UI_Bag/SaleNum" },
            { EPanelID.Shop, "UI_TopupAndShop/Shop" },
            { EPanelID.Shop_SellGoods, "UI_TopupAndShop/ShopSellGoods" },
            { EPanelID.TreasurePanel, "UI_TopupAndShop/TreasurePanel" },
            { EPanelID.Treasure, "UI_TopupAndShop/Treasure" },
            { EPanelID.Common_GetItem, "UI_Common/GetItem" },
            { EPanelID.GetReward, "UI_Common/GetReward" },
            { EPanelID.ItemDetails, "UI_Common/ItemDetails" },
            // friend
            { EPanelID.Friend, "UI_Friend/Friend" },
            { EPanelID.FriendInfo, "UI_Friend/FriendInfo" },
            // mining
            { EPanelID.Mining, "UI_Mining/Mining" },
            { EPanelID.Mining_BuyBomb, "UI_Mining/BuyBomb" },
            { EPanelID.Mining_Project, "UI_Mining/Project" },
            { EPanelID.Mining_UseBomb, "UI_Mining/UseBomb" },
            { EPanelID.Mining_UseItem, "UI_Mining/UseItem" },
            // copy
            { EPanelID.Copy, "UI_Copy/Copy" },
            { EPanelID.CopyIntor, "UI_Copy/CopyIntor" },
            { EPanelID.CopyActivityDoor, "UI_Copy/CopyActivityDoor" },
            // jjc
            { EPanelID.JJCRanking, "UI_JJC/JJCRanking" },
            { EPanelID.JJCRankingRule, "UI_JJC/JJCRankingRule" },
            { EPanelID.JJCRankRecode, "UI_JJC/JJCRankRecode" },
            { EPanelID.JJCRule, "UI_JJC/JJCRule" },
            { EPanelID.PresetTeam, "UI_Team/PresetTeam" },
            { EPanelID.CampPresetTeam, "UI_Team/PresetTeam" },
            { EPanelID.EscortPresetTeam, "UI_Team/PresetTeam" },
            // battle
        };

        /// <summary>
        /// UI 根节点；为空时用 Engine.Instance.uiRoot
        /// </summary>
        public Transform uiRoot;

        /// <summary>
        /// One instance per id; entries whose objects Unity has destroyed are treated as absent by
        /// GetPanel.
        /// </summary>
        private Dictionary<EPanelID, UIBasePanel> panels = new Dictionary<EPanelID, UIBasePanel>();
        /// <summary>
        /// The data from the last ShowPanel for each id, reused when the panel returns as the
        /// navigation top; null entries are allowed.
        /// </summary>
        private Dictionary<EPanelID, PanelData> panelDatas = new Dictionary<EPanelID, PanelData>();
        /// <summary>
        /// Layer transforms per panel type, rebuilt when missing or no longer under the current
        /// root.
        /// </summary>
        private Dictionary<UIPanelType, Transform> layers = new Dictionary<UIPanelType, Transform>();
        /// <summary>
        /// Ordered list of First panels; the last element is the visible top, and an id appears at
        /// most once.
        /// </summary>
        private List<EPanelID> navigation = new List<EPanelID>();

        private Transform Root
        {
            // Unity's overloaded != makes a destroyed uiRoot also fall back to
            // Engine.Instance.uiRoot.
            get { return uiRoot != null ? uiRoot : Engine.Instance.uiRoot; }
        }

        /// <summary>
        /// 显示面板；第一次显示时创建，onCreated 只在创建时回调
        /// </summary>
        public void ShowPanel<T>(EPanelID panelId, PanelData panelData = null, Handler<UIBasePanel> onCreated = null) where T : UIBasePanel
        {
            UIBasePanel panel = GetPanel(panelId);
            if (panel == null)
            {
                panel = CreatePanel<T>(panelId, onCreated);
                // If creation fails because there is no path or no prefab, nothing is shown and no
                // data is stored.
                if (panel == null)
                {
                    return;
                }
            }
            // Stored before showing, so a later reshow after the panel above closes gets this same
            // data.
            panelDatas[panelId] = panelData;
            bool leaveMainCity = false;
            // Example: with navigation [A, B], showing First panel C hides B and gives [A, B, C];
            // closing C then reshows B with its stored data.
            if (panel.panelProperty.panelType == UIPanelType.First)
            {
                // An empty list means no First panel is open, so this one leaves the main city;
                // the message is posted only after the panel is shown.
                if (navigation.Count == 0)
                {
                    leaveMainCity = true;
                }
                else
                {
                    EPanelID top = navigation[navigation.Count - 1];
                    UIBasePanel topPanel = GetPanel(top);
                    // Showing the current top again does not hide it; it is only refreshed.
                    if (top != panelId && topPanel != null)
                    {
                        topPanel.CallHide();
                    }
                }
                // Remove then Add moves an existing id to the top instead of adding a duplicate,
                // so [B, C, A] shown as B gives [C, A, B].
                navigation.Remove(panelId);
                navigation.Add(panelId);
            }
            // Non-First panels skip the list and are shown over whatever is open.
            panel.CallShow(panelData);
            if (leaveMainCity)
            {
                MessageCenter.PostMessage(EMessage.Leave_Main_City);
            }
        }

        /// <summary>
        /// 隐藏面板，保留实例。关闭导航栈顶的面板时重新显示上一个，栈空时回到主城
        /// </summary>
        public void ClosePanel(EPanelID panelId)
        {
            UIBasePanel panel = GetPanel(panelId);
            if (panel == null)
            {
                return;
            }
            // The top is checked before removal; closing a non-First panel, or a First panel lower
            // in the list, reshows nothing.
            bool isTop = navigation.Count > 0 && navigation[navigation.Count - 1] == panelId;
            navigation.Remove(panelId);
            panel.CallHide();
            if (isTop)
            {
                // Example: closing B in [A, B] hides B and reshows A; closing A in [A] empties the
                // list and posts Back_Main_City.
                ShowNavigationTop();
            }
        }

        public UIBasePanel GetPanel(EPanelID panelId)
        {
            UIBasePanel panel;
            // The bool test on the Unity object rejects destroyed panels still left in the
            // dictionary.
            if (panels.TryGetValue(panelId, out panel) && panel)
            {
                return panel;
            }
            return null;
        }

        public bool IsOnShowing(EPanelID panelId)
        {
            UIBasePanel panel = GetPanel(panelId);
            return panel != null && panel.IsShown;
        }

        /// <summary>
        /// 返回导航栈中的上一个面板
        /// </summary>
        public void BackNavigation()
        {
            if (navigation.Count > 0)
            {
                ClosePanel(navigation[navigation.Count - 1]);
            }
        }

        /// <summary>
        /// 关闭导航栈中的全部面板，回到主城
        /// </summary>
        public void BackHome()
        {
            // The list is emptied before the hides, so a Hide called from a panel's OnHidePanel
            // finds no top to reshow. Back_Main_City is posted even when no panel was open.
            EPanelID[] ids = navigation.ToArray();
            navigation.Clear();
            foreach (EPanelID id in ids)
            {
                UIBasePanel panel = GetPanel(id);
                if (panel != null)
                {
                    panel.CallHide();
                }
            }
            MessageCenter.PostMessage(EMessage.Back_Main_City);
        }

        /// <summary>
        /// 销毁面板
        /// </summary>
        public void DestroyPanel(EPanelID panelId)
        {
            UIBasePanel panel = GetPanel(panelId);
            if (panel == null)
            {
                return;
            }
            // Closing first keeps navigation consistent and may reshow the panel beneath before
            // this one is destroyed.
            ClosePanel(panelId);
            panels.Remove(panelId);
            panelDatas.Remove(panelId);
            // Unity destroys the object at the end of the frame, but the entry is already removed,
            // so GetPanel returns null at once.
            Object.Destroy(panel.gameObject);
        }

        /// <summary>
        /// 销毁所有面板；all 为 false 时保留 Waiting 和 Dialog 层的面板
        /// </summary>
        public void DestoryAllPanel(bool all)
        {
            // Navigation is cleared without posting Back_Main_City and without reshowing anything.
            navigation.Clear();
            // A copy is iterated because entries are removed inside the loop.
            foreach (KeyValuePair<EPanelID, UIBasePanel> pair in new List<KeyValuePair<EPanelID, UIBasePanel>>(panels))
            {
                UIBasePanel panel = pair.Value;
                if (panel)
                {
                    UIPanelType type = panel.panelProperty.panelType;
                    // With all false, waiting and dialog panels keep their instances and entries;
                    // every other entry is removed, including entries whose objects were already
                    // destroyed.
                    if (!all && (type == UIPanelType.Waiting || type == UIPanelType.Dialog))
                    {
                        continue;
                    }
                    panel.CallHide();
                    Object.Destroy(panel.gameObject);
                }
                panels.Remove(pair.Key);
                panelDatas.Remove(pair.Key);
            }
        }

        private void ShowNavigationTop()
        {
            // Walks down from the top and drops ids whose panels are gone, until a live panel is
            // reshown with its stored data.
            while (navigation.Count > 0)
            {
                EPanelID top = navigation[navigation.Count - 1];
                UIBasePanel panel = GetPanel(top);
                if (panel != null)
                {
                    PanelData data;
                    panelDatas.TryGetValue(top, out data);
                    panel.CallShow(data);
                    return;
                }
                navigation.RemoveAt(navigation.Count - 1);
            }
            // Reached only when no live First panel remains.
            MessageCenter.PostMessage(EMessage.Back_Main_City);
        }

        private UIBasePanel CreatePanel<T>(EPanelID panelId, Handler<UIBasePanel> onCreated) where T : UIBasePanel
        {
            string path;
            // Every panel needs a path entry; an unknown id logs an error and returns null, which
            // ShowPanel treats as nothing to show.
            if (!panelPaths.TryGetValue(panelId, out path))
            {
                OutLog.LogError("UIManager: no prefab path for panel " + panelId);
                return null;
            }
            GameObject prefab = AssetMgr.LoadUIPrefab(path);
            if (prefab == null)
            {
                OutLog.LogError("UIManager: prefab not found " + path);
                return null;
            }
            GameObject go = Object.Instantiate(prefab, Root, false) as GameObject;
            // Kept inactive until the first CallShow activates it and marks it shown.
            go.SetActive(false);
            go.name = panelId.ToString();
            T panel = go.GetComponent<T>();
            if (panel == null)
            {
                panel = go.AddComponent<T>();
            }
            panel.panelId = panelId;
            // Properties must be set before the layer is chosen, since the layer comes from
            // panelType.
            panel.CallInitPanelProperty();
            go.transform.SetParent(GetLayer(panel.panelProperty.panelType), false);
            // Registered before onCreated and binding, so GetPanel already finds the panel inside
            // those calls.
            panels[panelId] = panel;
            if (onCreated != null)
            {
                // onCreated runs before CallInitUIPanel, so a logic class can assign AddObserver
                // and the like before elements are bound; it runs only at creation.
                onCreated(panel);
            }
            panel.CallInitUIPanel();
            // The background is created last, as the panel's first child, so it draws behind the
            // panel's content.
            CreateBg(panel);
            return panel;
        }

        /// <summary>
        /// 层级节点，按 UIPanelType 顺序创建在 UI 根节点下
        /// </summary>
        private Transform GetLayer(UIPanelType type)
        {
            Transform root = Root;
            Transform layer;
            // A layer is rebuilt if it is absent, destroyed or under a different root; every
            // missing layer is then created at once, in enum order.
            if (!layers.TryGetValue(type, out layer) || !layer || layer.parent != root)
            {
                foreach (UIPanelType t in System.Enum.GetValues(typeof(UIPanelType)))
                {
                    Transform old;
                    if (layers.TryGetValue(t, out old) && old && old.parent == root)
                    {
                        continue;
                    }
                    GameObject go = new GameObject(t.ToString());
                    go.layer = root.gameObject.layer;
                    go.transform.SetParent(root, false);
                    UIPanel uiPanel = go.AddComponent<UIPanel>();
                    // Depth is the enum value times 100, so value 2 gives 200 and each panel type
                    // draws above the types with lower values.
                    uiPanel.depth = (int)t * 100;
                    layers[t] = go.transform;
                }
                layer = layers[type];
            }
            return layer;
        }

        /// <summary>
        /// 面板背景：透明/不透明/模糊的全屏遮罩，*_Event 模式把点击和拖动转给面板
        /// </summary>
        private void CreateBg(UIBasePanel panel)
        {
            UIPanelBgMode mode = panel.panelProperty.bgMode;
            if (mode == UIPanelBgMode.None)
            {
                return;
            }
            GameObject bg = new GameObject("PanelBg");
            bg.layer = panel.gameObject.layer;
            bg.transform.SetParent(panel.transform, false);
            // Being the first sibling with depth -1 keeps the mask behind the panel's widgets.
            bg.transform.SetAsFirstSibling();
            UISprite sprite = bg.AddComponent<UISprite>();
            sprite.width = EngineRule.GameWidth;
            sprite.height = EngineRule.GameHeight;
            sprite.depth = -1;
            switch (mode)
            {
                case UIPanelBgMode.TransparentBg_Event:
                case UIPanelBgMode.TransparentBg_NotEvent:
                    sprite.color = new Color(0f, 0f, 0f, 0f);
                    break;
                case UIPanelBgMode.NotTransparentBg_Event:
                case UIPanelBgMode.NotTransparentBg_NotEvent:
                    sprite.color = new Color(0f, 0f, 0f, 1f);
                    break;
                default:
                    // Any other mode gets black at 0.6 alpha.
                    sprite.color = new Color(0f, 0f, 0f, 0.6f);
                    break;
            }
            // Get runs for every mode except None, but handlers are set only for the _Event modes.
            MyEventListener listener = MyEventListener.Get(bg);
            if (mode == UIPanelBgMode.TransparentBg_Event || mode == UIPanelBgMode.NotTransparentBg_Event || mode == UIPanelBgMode.IndistinctBg_Event)
            {
                // The lambdas capture this panel, so a click or drag on the background calls only
                // its own panel's handlers.
                listener.onClick = go => panel.BgClickEvent();
                listener.onDrag = (go, delta) => panel.BgDragEvent(delta);
            }
        }
    }
}
