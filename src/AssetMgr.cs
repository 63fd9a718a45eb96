/*
 * Thin wrappers over Unity's Resources.Load. Each method puts a ResRule folder constant in front
 * of the name and loads one asset of the matching type. Callers get the prefab or asset itself,
 * not an instance, and must instantiate it themselves, as BagItemUtil and CardItemUtil do through
 * GameObjectUtil.AddChild.
 */
using UnityEngine;

/// <summary>
/// 资源加载（Resources）。返回的是预设，由调用方实例化；缺少的美术资源由 Resources 返回空白占位。
/// </summary>
public static class AssetMgr
{
    public static GameObject LoadUIPrefab(string path)
    {
        return Resources.Load<GameObject>(ResRule.UI_PATH + path);
    }

    /// <summary>
    /// 配置表文本（Prefabs/Config/name.json）
    /// </summary>
    public static string LoadConfig(string name)
    {
        TextAsset asset = Resources.Load<TextAsset>(ResRule.CONFIG_PATH + name);
        // A missing config asset gives an empty string rather than null, so callers can test the
        // result with string.IsNullOrEmpty alone.
        return asset != null ? asset.text : string.Empty;
    }

    public static Texture LoadIcon(string name)
    {
        return Resources.Load<Texture>(ResRule.ICON_PATH + name);
    }

    public static Texture LoadTexture(string name)
    {
        return Resources.Load<Texture>(ResRule.TEXTURE_PATH + name);
    }

    public static GameObject LoadFx(string name)
    {
        return Resources.Load<GameObject>(ResRule.FX_PATH + name);
    }

    public static GameObject LoadCard(string model)
    {
        return Resources.Load<GameObject>(ResRule.CARD_PATH + model);
    }

    public static void UnloadCard(string model)
    {
        Resources.UnloadUnusedAssets();
    }
}
