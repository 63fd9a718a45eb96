/*
 * Records the current close-up mode from Battle_Big_Camera messages, and listens only while the
 * component is enabled.
 */
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 战斗摄像机：拖动、缩放和特写（只记下当前特写）
    /// </summary>
    public class HTouchCamera : MonoBehaviour
    {
        public enum EBigCamera
        {
            None,
            Merge,
            Super,
        }

        public EBigCamera bigCamera;

        void OnEnable()
        {
            MessageCenter.AddMessage<EBigCamera>(EMessage.Battle_Big_Camera, SetBigCamera);
        }

        void OnDisable()
        {
            // Removing the handler here pairs with adding it in OnEnable, so re-enabling never
            // registers it twice.
            MessageCenter.RemoveMessage<EBigCamera>(EMessage.Battle_Big_Camera, SetBigCamera);
        }

        void SetBigCamera(EBigCamera type)
        {
            bigCamera = type;
        }
    }
}
