/// <summary>
/// 角色模块（ENetModule.Role）的消息
/// </summary>
public class UIRoleNetVo
{
    //创建角色
    public class CreatePlayerCVo
    {
        /// <summary>
        /// Sent as the request to create the character.
        /// </summary>
        public int type;
        public string icon;
        public string name;
    }

    public class CreatePlayerSVo
    {
        public EResultCode result;
        /// <summary>
        /// On success this is stored through PlayerData.SetPlayerBaseVo.
        /// </summary>
        public PlayerVo playerBaseSVo;
    }

    //ping：服务器时间（1970 年起的毫秒数）
    public class PingSVo
    {
        public EResultCode result;
        public long serviceTime;
    }

    //改头像
    public class ChangeIconCVo
    {
        /// <summary>
        /// The reception reads icon back from the sent request once the reply succeeds, because the
        /// reply carries only a result.
        /// </summary>
        public string icon;
    }

    //改称号
    public class ChangeTitleCVo
    {
        /// <summary>
        /// Read back the same way as ChangeIconCVo.icon.
        /// </summary>
        public string title;
    }

    //角色数据改变（推送）
    public class RoleParamChangeSVo
    {
        /// <summary>
        /// The push carries absolute values, which the reception compares against the stored level
        /// and vipLevel to detect a change.
        /// </summary>
        public int level;
        public int exp;
        public int vipLevel;
        public int vipExp;
    }
}
