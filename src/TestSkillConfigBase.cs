using UnityEngine;
using battle;


/// <summary>
/// Minimal unit setup: a config ID, a 1-based cell and a facing. CheckConfig accepts x and y only
/// from 1 to 10.
/// </summary>
public class TestSkillConfigBase : MonoBehaviour
{
    /// <summary>
    /// 对战卡牌配置Id
    /// </summary>
    public string 配置ID;

    /// <summary>
    /// 横坐标
    /// </summary>
    public int x;

    /// <summary>
    /// 纵坐标
    /// </summary>
    public int y;

    /// <summary>
    /// 朝向
    /// </summary>
    public EDirection d;
}
