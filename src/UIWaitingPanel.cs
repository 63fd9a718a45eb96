using UnityEngine;
using UIFramework;
using TorleMex;

/// <summary>
/// Runs the Waiting overlay. The spinner stays hidden for the first 2 seconds, and when the
/// countdown from PanelData reaches zero the panel calls GameConnect.Relogin once per showing.
/// </summary>
public class UiWaitingPanel : UIBasePanel
{
    private float timer;
    private float showAnimTimer;

    private GameObject animRoot;

    private bool notifyRelogin;

    protected override void OnBindPanelElements()
    {
        animRoot = transform.Find("SE_Loading").gameObject;
    }
    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.Waiting;
        m_PanelProperty.bgMode = UIPanelBgMode.None;
    }

    public override void InitData(PanelData panelData)
    {
        if (panelData != null)
        {
            // With no PanelData, the timer keeps its previous value.
            timer = (float)panelData.data;
        }
        animRoot.SetActive(false);
    }
    protected override void OnShowPanel()
    {
        showAnimTimer = 0;
        // Reset on each show so that a new showing can trigger Relogin again.
        notifyRelogin = false; 
    }
    protected override void OnUpdate()
    {
        timer -= RealTime.deltaTime;
        showAnimTimer += RealTime.deltaTime;
        if (showAnimTimer > 2 && !animRoot.activeSelf)
        {
            animRoot.SetActive(true);
        }
        if (timer <= 0 && !notifyRelogin)
        {
             GameConnect.Relogin();
             notifyRelogin = true;
        }
    }
}
