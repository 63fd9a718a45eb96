/*
 * Base class for a pokedex detail tab. The constructor stores the root and calls OnBindElements
 * before any subclass constructor body runs. Show and Hide only toggle the root, and curCfg must
 * be set before UpdateView.
 */
using UnityEngine;

/// <summary>
/// 图鉴详情里的一个分页，curCfg 是当前卡牌配置
/// </summary>
public abstract class UIPokedexBaseView
{
    public GameObject go;
    public CardCfg curCfg;

    public UIPokedexBaseView(GameObject go)
    {
        this.go = go;
        OnBindElements();
    }

    public virtual void OnBindElements()
    {
    }

    public virtual void UpdateView()
    {
    }

    public virtual void ShowView()
    {
        go.SetActive(true);
    }

    public virtual void HideView()
    {
        go.SetActive(false);
    }
}
