using System.Collections.Generic;
using UnityEngine;
using System;
using System.Globalization;

public static class StringUtil
{
    /// <summary>
    /// 是否为空
    /// </summary>
    public static bool isEmpty(string value)
    {
        return value == null || value == string.Empty;
    }

    /// <summary>
    /// 数字转千分位
    /// </summary>
    public static string numberToThousands(Int64 value)
    {
        return value.ToString("N0");
    }

    /// <summary>
    /// 千分位转数字
    /// </summary>
    public static int thousandthToNumber(string value)
    {
        if (!string.IsNullOrEmpty(value))
        {
            return int.Parse(value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands);
        }
        return 0;
    }

    /// <summary>
    /// 移除所有空格
    /// </summary>
    public static string RemoveAllSpaces(this string str)
    {
        if (isEmpty(str))
        {
            return str;
        }
        return str.Replace(" ", string.Empty);
    }

    public static string toSignedString(int v)
    {
        if (v >= 0)
        {
            return "+" + v;
        }
        else
        {
            return v.ToString();
        }
    }

    public static string toSignedString(float v)
    {
        if (v >= 0)
        {
            return "+" + v;
        }
        else
        {
            return v.ToString();
        }
    }

    public static string toSignedString(string v)
    {
        if (int.Parse(v) >= 0)
        {
            return "+" + v;
        }
        else
        {
            return v;
        }
    }

    public static List<Vector2> StringToVector2(string mStr, char itemInterval = '|', char argInterval = ',')
    {
        if (isEmpty(mStr))
        {
            return new List<Vector2>();
        }
        List<Vector2> re = new List<Vector2>();
        try
        {
            var items = mStr.Split(itemInterval);
            for (int i = 0; i < items.Length; i++)
            {
                var args = items[i].Split(argInterval);
                re.Add(new Vector2(float.Parse(args[0]), float.Parse(args[1])));
            }
        }
        catch (Exception)
        {
            OutLog.LogError("转换Point2错误：", mStr);
        }
        return re;
    }

    public static List<Vector3> StringToVector3(string mStr, char itemInterval = '|', char argInterval = ',')
    {
        if (isEmpty(mStr))
        {
            return new List<Vector3>();
        }
        List<Vector3> re = new List<Vector3>();
        try
        {
            var items = mStr.Split(itemInterval);
            foreach (var item in items)
            {
                var args = item.Split(argInterval);
                re.Add(new Vector3 { x = float.Parse(args[0]), y = float.Parse(args[1]), z = float.Parse(args[2]) });
            }
        }
        catch (Exception)
        {
            OutLog.LogError("转换Point3错误：", mStr);
        }
        return re;
    }

    public static List<Point2> StringToPoint2(string mStr, char itemInterval = '|', char argInterval = ',')
    {
        return VectorUtil.ToPoint2(StringToVector2(mStr, itemInterval, argInterval));
    }

    public static List<Point3> StringToPoint3(string mStr, char itemInterval = '|', char argInterval = ',')
    {
        return VectorUtil.ToPoint3(StringToVector3(mStr, itemInterval, argInterval));
    }

    public static List<List<T>> GetListByString<T>(string value)
    {
        if (isEmpty(value))
        {
            return new List<List<T>>();
        }
        List<List<T>> re = new List<List<T>>();
        try
        {
            var lv1 = value.Split('|');
            for (int i = 0; i < lv1.Length; i++)
            {
                re.Add(new List<T>());
                var lv2 = lv1[i].Split(',');
                for (int j = 0; j < lv2.Length; j++)
                {
                    if (typeof(T) == typeof(string))
                    {
                        object targetType = lv2[j];
                        re[i].Add((T)targetType);
                    }
                    else
                    {
                        object targetType = int.Parse(lv2[j]);
                        re[i].Add((T)targetType);

                    }
                }
            }
        }
        catch (Exception)
        {
            OutLog.LogError("转换List<List<T>>错误：", value);
        }
        return re;
    }

    public static string GetFileName(string path)
    {
        string fileName = path;

        if (fileName.LastIndexOf('.') >= 0)
        {
            fileName = fileName.Substring(0, fileName.LastIndexOf('.'));
        }

        if (fileName.LastIndexOf('/') >= 0)
        {
            fileName = fileName.Substring(fileName.LastIndexOf('/') + 1);
        }
        return fileName;
    }

    public static string GetFolderName(string path)
    {
        string fileName = path;

        if (fileName.LastIndexOf('/') >= 0)
        {
            fileName = fileName.Substring(0, fileName.LastIndexOf('/'));
        }


        if (fileName.LastIndexOf('/') >= 0)
        {
            fileName = fileName.Substring(fileName.LastIndexOf('/') + 1);
        }

        return fileName;
    }
}
