/*
 * Long-lived root MonoBehaviour. Awake sets the singleton, keeps this object and the UI root
 * across scene loads, and hooks NGUI clicks. Start runs the boot coroutine, which opens the
 * loading view, waits first for the resource update and then for the config load, hides the view
 * and spawns GameLogin. Every frame, Update advances timers, pumps the network and the UI-thread
 * queue, and moves the server clock forward.
 */
using System.Collections;
using UIFramework;
using UnityEngine;

/// <summary>
/// 游戏引擎入口（"Start" 场景里的对象）：启动流程（设置、界面逻辑、资源更新、配置表、登录开场）和每帧的计时器、UI 线程队列。
/// </summary>
public class Engine : MonoBehaviour
{
    public static Engine Instance;

    public string masterAddress;        //登录服务器地址，如 http://host:port（末尾不带 /）
    public NetAddressType AddressType;  //热更数据地址类型
    public int ClientVersion;           //客户端版本号
    public Transform uiRoot;            //NGUI 的 UIRoot

    private double serviceTimeRemainder;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
        //界面根节点跟随引擎一直保留（切换场景时加载界面不能被销毁）
        if (uiRoot != null && uiRoot.parent == null)
        {
            // DontDestroyOnLoad only works on root objects, hence the parent check.
            DontDestroyOnLoad(uiRoot.gameObject);
        }
        MultiTasks.UIThreadEventMgr.Init();
        UICamera.onClick += OnUICameraClick;
    }

    void Start()
    {
        StartCoroutine(Boot());
    }

    IEnumerator Boot()
    {
        SettingData.InitSystemSet();
        UILogicManager.Instance.Init();

        ResInitMgr.init();
        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Loading);
        // The resource update must finish before ConfigMgr.Init starts; each yield waits for its
        // nested coroutine to end.
        yield return StartCoroutine(ResInitMgr.ProcessUpate());

        yield return StartCoroutine(ConfigMgr.Init());
        OutLog.Log("configs loaded");
        MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.Loading);

        //登录开场（不能挂在引擎对象上：GameLogin 结束时会销毁自己的 GameObject）
        new GameObject("GameLogin").AddComponent<GameLogin>();
    }

    void Update()
    {
        //按下标遍历：计时回调里可能新建计时器（加入 timerList）
        for (int i = 0; i < TimerManager.timerList.Count; i++)
        {
            // The count is read again on every pass, so timers added by a callback also advance in
            // this same frame.
            TimerManager.timerList[i].AdvanceTime();
        }
        GameConnect.Update();
        MultiTasks.UIThreadEventMgr.Update();

        //服务器时间（毫秒）随本地时间走
        serviceTimeRemainder += RealTime.deltaTime * 1000d;
        // Example: a 16.7 ms frame adds 16 ms and keeps 0.7. The next such frame holds 17.4 and
        // adds 17, so fractions of a millisecond are never lost.
        long ms = (long)serviceTimeRemainder;
        serviceTimeRemainder -= ms;
        TimerManager.serviceTime += ms;
    }

    void OnDestroy()
    {
        UICamera.onClick -= OnUICameraClick;
        UIEventSystem.UIEventMgr.Raise(EngineRule.GameMainEvent.OnDestroy, null);
        // Clears the static only if it still points here, so destroying this object cannot unset a
        // later Engine.
        if (Instance == this)
        {
            Instance = null;
        }
    }

    void OnUICameraClick(GameObject go)
    {
        MessageCenter.PostMessage(EMessage.UICamera_Click, go);
    }
}
