/*
 * Unity component that holds map-editing settings: a passage config, grid width and depth, the
 * selected attribute, a list of attribute labels and an altitude. The constructor fills in the
 * defaults, and IsValidCoord tests a coordinate against the current size.
 */
using UnityEngine;
using battle;
using System.Collections.Generic;
/// <summary>
/// 地图编辑信息类
/// </summary>
public class HGameMapEditorInfo : UnityEngine.MonoBehaviour
{
    public MapPassageCfg editInfo;
    /// <summary>
    /// 宽
    /// </summary>
    public int width;
    /// <summary>
    /// 深
    /// </summary>
    public int height;
    /// <summary>
    /// 属性值
    /// </summary>
    public int attribute;
    /// <summary>
    /// 属性值数组
    /// </summary>
    public List<string> MapAttribute;

    /// <summary>
    /// 海拔
    /// </summary>
    public float altitude;


    public HGameMapEditorInfo()
    {
        editInfo = new MapPassageCfg();
        width = 10;
        height = 10;
        attribute = 1;
        List<string> types = new List<string>();
        // Each label's leading number matches its index in the list, so index 0 through 11 lines
        // up with the attribute number.
        types.Add("0.褐色-路面/平地");
        types.Add("1.白色-不可行走");
        types.Add("2.灰色-山地/石头");
        types.Add("3.@绿色-林地");

        types.Add("4.橙色-沙地/泥地");
        types.Add("5.青色-浅水/沼泽");
        types.Add("6.@黄色-沙地");
        types.Add("7.黑色-地狱/墓地");

        types.Add("8.紫色-房屋/道具");
        types.Add("9.@红色-山脉");
        types.Add("10.浅灰-雪地/冰地");
        types.Add("11.@蓝色-宇宙");

        MapAttribute = types;
        altitude = 0.5f;

    }

    /// <summary>
    /// Coordinates are 1-based and inclusive. With the default 10×10, (1,1) and (10,10) pass, while
    /// (0,5) and (11,5) fail.
    /// </summary>
    public bool IsValidCoord(int x, int y)
    {
        if (x >= 1 && x <= width && y >= 1 && y <= height)
        {
            return true;
        }
        return false;
    }
}
