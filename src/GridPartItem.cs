/*
 * Base class for one reusable LoopGrid cell: binding stores the cell's GameObject and owning
 * panel, and subclasses draw their data in UpdateItem.
 */
using UnityEngine;
using UIFramework;

/// <summary>
/// LoopGrid 的一个格子
/// </summary>
public abstract class GridPartItem
{
    public GameObject go;
    public int index;
    public UIWidget widget;
    public UIBasePanel parent;

    public virtual void OnBindItemElements(GameObject go, UIBasePanel parent, params object[] initArgs)
    {
        this.go = go;
        this.parent = parent;
    }

    public abstract void UpdateItem(object itemData);
}
