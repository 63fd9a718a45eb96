using UnityEngine;
using battle;

/// <summary>
/// 必要信息脚本，必要参数：攻击方配置ID --攻击方X --攻击方Y
/// </summary>
public class TestSkillConfigMain : TestSkillConfig
{
    /// <summary>
    /// 是否含羁绊效果
    /// </summary>
    public bool 含羁绊1;

    /// <summary>
    /// When set, the object named Fetters2 also attacks.
    /// </summary>
    public bool 含羁绊2;
}
