/*
 * Extension methods that tint every UIBasicSprite under a GameObject, inactive children included,
 * and switch colliders off or on to block or allow clicks. Both Gray and Colour change only RGB
 * and carry each sprite's own alpha across, so faded sprites stay faded.
 */
using UnityEngine;

/// <summary>
/// 置灰 / 恢复颜色
/// </summary>
public static class ColorUtil
{
    private static readonly Color grayColor = new Color(0.4f, 0.4f, 0.4f, 1f);

    /// <summary>
    /// 图片置灰；disableClick 为 true 时按钮不可点击
    /// </summary>
    public static void Gray(this GameObject go, bool disableClick = false)
    {
        foreach (UIBasicSprite sprite in go.GetComponentsInChildren<UIBasicSprite>(true))
        {
            sprite.color = new Color(grayColor.r, grayColor.g, grayColor.b, sprite.color.a);
        }
        if (disableClick)
        {
            foreach (Collider col in go.GetComponentsInChildren<Collider>(true))
            {
                col.enabled = false;
            }
        }
    }

    /// <summary>
    /// 恢复颜色和点击
    /// </summary>
    public static void Colour(this GameObject go)
    {
        foreach (UIBasicSprite sprite in go.GetComponentsInChildren<UIBasicSprite>(true))
        {
            sprite.color = new Color(1f, 1f, 1f, sprite.color.a);
        }
        foreach (Collider col in go.GetComponentsInChildren<Collider>(true))
        {
            // Colour re-enables every collider and sets every sprite to white, including ones that
            // were disabled or tinted before Gray was called.
            col.enabled = true;
        }
    }
}
