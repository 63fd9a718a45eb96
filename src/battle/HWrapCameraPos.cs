using UnityEngine;

namespace battle
{
    /// <summary>
    /// 摄像机支架：把摄像机限制在地图内（没有画面，不做事）
    /// </summary>
    public class HWrapCameraPos : MonoBehaviour
    {
    }
}
