/*
 * Static string helpers: empty checks, thousands-separator formatting and parsing, sign-prefixed
 * numbers, parsing of delimited coordinate and integer lists, and names taken from slash-separated
 * paths. The list parsers share one pattern. They split the text into groups on one separator,
 * split each group on another and parse each piece. On any error they log the input and return
 * whatever was collected before the failure. The Point parsers reuse the Vector parsers and
 * convert the results through VectorUtil.
 */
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
        // Only null and the zero-length string count as empty; whitespace does not.
        return value == null || value == string.Empty;
    }

    /// <summary>
    /// 数字转千分位
    /// </summary>
    public static string numberToThousands(Int64 value)
    {
        // N0 groups digits with the current culture's separator and shows no decimals, so 1234567
        // gives "1,234,567" in a culture that uses commas.
        return value.ToString("N0");
    }

    /// <summary>
    /// 千分位转数字
    /// </summary>
    public static int thousandthToNumber(string value)
    {
        if (!string.IsNullOrEmpty(value))
        {
            // Parsing follows the current culture, so "1,234" gives 1234. A decimal point is
            // accepted only when the fraction is zero, as in "12.0"; other fractions and
            // non-numeric text make int.Parse throw.
            return int.Parse(value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands);
        }
        // Null or empty input yields 0 instead of an exception.
        return 0;
    }

    /// <summary>
    /// 移除所有空格
    /// </summary>
    public static string RemoveAllSpaces(this string str)
    {
        // Null and empty are returned unchanged; only the plain space character is removed, not
        // tabs or other whitespace.
        if (isEmpty(str))
        {
            return str;
        }
        return str.Replace(" ", string.Empty);
    }

    public static string toSignedString(int v)
    {
        // Zero counts as non-negative, so 0 becomes "+0", while -5 keeps its own minus sign.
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
        // The text must parse as an int or int.Parse throws; the prefix is added to the original
        // text, not to a reformatted number.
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
        List<Vector2> result = new List<Vector2>();
        try
        {
            // With the defaults, "1,2|3,4" yields (1,2) and (3,4). Values after the second in an
            // item are ignored, and an item with fewer than two values throws and ends parsing.
            var items = mStr.Split(itemInterval);
            for (int i = 0; i < items.Length; i++)
            {
                var args = items[i].Split(argInterval);
                result.Add(new Vector2(float.Parse(args[0]), float.Parse(args[1])));
            }
        }
        catch (Exception)
        {
            // Any failure stops the loop, but points already added stay in the returned list, so a
            // bad entry truncates the result rather than emptying it.
            OutLog.LogError("转换Point2错误：", mStr);
        }
        return result;
    }

    public static List<Vector3> StringToVector3(string mStr, char itemInterval = '|', char argInterval = ',')
    {
        if (isEmpty(mStr))
        {
            return new List<Vector3>();
        }
        List<Vector3> result = new List<Vector3>();
        try
        {
            var items = mStr.Split(itemInterval);
            foreach (var item in items)
            {
                var args = item.Split(argInterval);
                // Each item needs at least three values; a fourth and any later values are
                // ignored.
                result.Add(new Vector3 { x = float.Parse(args[0]), y = float.Parse(args[1]), z = float.Parse(args[2]) });
            }
        }
        catch (Exception)
        {
            OutLog.LogError("转换Point3错误：", mStr);
        }
        return result;
    }

    public static List<Point2> StringToPoint2(string mStr, char itemInterval = '|', char argInterval = ',')
    {
        // Coordinates are parsed as floats and then truncated toward zero, so "1.7,-1.7" becomes
        // the point (1,-1).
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
        List<List<T>> result = new List<List<T>>();
        try
        {
            // Groups split on '|' and elements on ',', so "1,2|3" gives [[1,2],[3]]. For string T
            // each piece is kept as-is. Any other T is filled by int.Parse and a cast from a boxed
            // int, so T must be int, or the cast throws and is caught below.
            var groups = value.Split('|');
            for (int i = 0; i < groups.Length; i++)
            {
                // The inner list is added before its elements are parsed, so a failing group
                // leaves a partly filled list at the end of the result.
                result.Add(new List<T>());
                var items = groups[i].Split(',');
                for (int j = 0; j < items.Length; j++)
                {
                    if (typeof(T) == typeof(string))
                    {
                        object element = items[j];
                        result[i].Add((T)element);
                    }
                    else
                    {
                        object element = int.Parse(items[j]);
                        result[i].Add((T)element);

                    }
                }
            }
        }
        catch (Exception)
        {
            OutLog.LogError("转换List<List<T>>错误：", value);
        }
        return result;
    }

    public static string GetFileName(string path)
    {
        string fileName = path;

        // The last extension is cut first, then everything up to the last slash, so "a/b/c.png"
        // gives "c".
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
        string folderName = path;

        // Drops the part after the last slash, then keeps only the last remaining segment:
        // "a/b/c.png" gives "b", "b/c.png" also gives "b", and a path with no slash is returned
        // whole.
        if (folderName.LastIndexOf('/') >= 0)
        {
            folderName = folderName.Substring(0, folderName.LastIndexOf('/'));
        }


        if (folderName.LastIndexOf('/') >= 0)
        {
            folderName = folderName.Substring(folderName.LastIndexOf('/') + 1);
        }

        return folderName;
    }
}
