/*
 * Wraps an equipment slot view with a HaveEquip marker: showing an equipment hides the marker,
 * while the empty-slot update shows it only when isHaveEquip is true.
 */
using UnityEngine;

public class UICardEquipItem : IDispose
{
    private UIEquipItem equip;
    private GameObject HaveEquip;


    public UICardEquipItem(GameObject go)
    {
        equip = new UIEquipItem(go);
        HaveEquip = GameObjectUtil.FindChild(go, "HaveEquip");
    }

    public void UpdateData(Equipment vo)
    {
        equip.UpdateData(vo);
        HaveEquip.SetActive(false);
    }

    public void UpdateData(bool isHaveEquip)
    {
        equip.UpdateData();
        HaveEquip.SetActive(isHaveEquip);
    }

    public void Dispose()
    {
        equip.Dispose();
    }
}
