/*
 * Base class for UI panels. UIManager drives it through the internal Call methods, and subclasses
 * override the protected hooks. IsShown is the shared state: it keeps observers registered once
 * per showing, lets repeated shows only refresh data, makes extra hides do nothing, and limits the
 * per-frame OnUpdate to visible panels.
 */
using UnityEngine;

namespace UIFramework
{
    /// <summary>
    /// 面板基类。UIManager 创建面板时依次调用 InitPanelProperty、逻辑回调、InitUIPanel；
    /// 每次显示：激活 -> InitData -> OnShowPanel -> AddObserver；
    /// 隐藏：RemoveObserver -> OnHidePanel -> 隐藏。
    /// </summary>
    public abstract class UIBasePanel : MonoBehaviour
    {
        /// <summary>
        /// Subclasses fill this in InitPanelProperty; UIManager reads the type to pick the layer
        /// and navigation handling, and the bgMode to build the background.
        /// </summary>
        protected PanelProperty m_PanelProperty = new PanelProperty();

        /// <summary>
        /// 显示时注册消息，由逻辑类赋值
        /// </summary>
        public Handler AddObserver;
        /// <summary>
        /// 隐藏或销毁时移除消息，由逻辑类赋值
        /// </summary>
        public Handler RemoveObserver;

        public EPanelID panelId;

        /// <summary>
        /// 所属的上级面板（UICardPanel 设为 CardLibrary）
        /// </summary>
        protected EPanelID parentId;

        public bool IsShown { get; private set; }

        internal PanelProperty panelProperty
        {
            get { return m_PanelProperty; }
        }

        public void Hide()
        {
            // Goes through UIManager rather than CallHide, so the navigation list is updated and
            // the previous panel comes back.
            UIManager.Instance.ClosePanel(panelId);
        }

        public void Destroy()
        {
            UIManager.Instance.DestroyPanel(panelId);
        }

        protected virtual void InitPanelProperty()
        {
        }

        protected virtual void InitUIPanel()
        {
            // Elements are bound before delegates because AddDelegate uses the objects found here.
            OnBindPanelElements();
            AddDelegate();
        }

        protected virtual void OnBindPanelElements()
        {
        }

        protected virtual void AddDelegate()
        {
        }

        public virtual void InitData(PanelData panelData)
        {
        }

        protected virtual void OnShowPanel()
        {
        }

        protected virtual void OnHidePanel()
        {
        }

        protected virtual void OnUpdate()
        {
        }

        public virtual void BgClickEvent()
        {
        }

        public virtual void BgDragEvent(Vector2 delta)
        {
        }

        void Update()
        {
            if (IsShown)
            {
                OnUpdate();
            }
        }

        // UIManager 调用的生命周期入口
        internal void CallInitPanelProperty()
        {
            InitPanelProperty();
        }

        internal void CallInitUIPanel()
        {
            InitUIPanel();
        }

        internal void CallShow(PanelData panelData)
        {
            //先注册监听，面板显示时发出的消息（如红点检查）才有人收到
            if (!IsShown)
            {
                gameObject.SetActive(true);
                IsShown = true;
                if (AddObserver != null)
                {
                    AddObserver();
                }
            }
            // InitData and OnShowPanel run on every show, including a show of a panel that is
            // already visible, so they must handle being called again.
            InitData(panelData);
            OnShowPanel();
        }

        internal void CallHide()
        {
            if (!IsShown)
            {
                return;
            }
            // The flag is cleared first, so a hook that calls Hide again returns at once.
            IsShown = false;
            if (RemoveObserver != null)
            {
                RemoveObserver();
            }
            OnHidePanel();
            gameObject.SetActive(false);
        }
    }
}
