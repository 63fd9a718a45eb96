using UnityEngine;

/// <summary>
/// UI 上的特效：跟随目标控件，按 m_type 放在目标前面或后面（深度差 m_depth）
/// </summary>
public class EffectControl : MonoBehaviour
{
    public enum RenderType
    {
        FRONT,
        BACK,
    }

    public UIWidget m_target;
    public int m_depth;
    public RenderType m_type;
}
